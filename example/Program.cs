// The start: does Unity's part for a level, opened from the level map, or for King mode, and
// prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        // Only the single argument king chooses King mode. Any other argument must be one whole
        // number from 1 to 100, matching the 100 level buttons the map lays out; otherwise the
        // usage line is printed and 2 is returned.
        bool king = args.Length == 1 && args[0] == "king";
        int level = 0;
        if (!king && (args.Length != 1 || !int.TryParse(args[0], out level) || level < 1 || level > 100))
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL (1 to 100) | king");
            return 2;
        }
        Console.WriteLine("PlayerPrefs: " + PlayerPrefs.FilePath);
        // Boot has to run before the first LoadScene, because its sceneLoaded handler is what lays
        // each scene out.
        Scenes.Boot();
        if (king)
        {
            SceneManager.LoadScene(Scenes.King);
        }
        else
        {
            SceneManager.LoadScene(Scenes.Map);
            // One frame lets the map's scripts start before one of its buttons is clicked.
            Engine.Frame();
            if (!Player.OpenLevel(level))
            {
                Console.WriteLine($"Level {level} is locked: win level {level - 1} first.");
                return 1;
            }
            Console.WriteLine($"Level {level}");
        }
        // King mode answers five targets and then lets the clock run out, while a level answers
        // every target it can.
        Player.Play(king ? 5 : int.MaxValue, Console.WriteLine);
        bool won = MenuManager.instance.winCanvas.activeSelf;
        GameObject screen = won ? MenuManager.instance.winCanvas : MenuManager.instance.loseCanvas;
        Console.WriteLine(won ? "You win" : "You lose");
        if (king)
        {
            gameOverManager over = screen.GetComponent<gameOverManager>();
            Console.WriteLine($"last score {over.score.text}   best score {over.bestScore.text}");
        }
        else
        {
            gameOverManager2 over = screen.GetComponent<gameOverManager2>();
            // Stars are asked for only after a win, so a loss always prints 0.
            Console.WriteLine($"score {over.score.text}   target {over.Target.text}   stars {(won ? VariableManager.instance.getEtoiles() : 0)}");
            Console.WriteLine("levelSetup: " + PlayerPrefs.GetString("levelSetup"));
        }
        return 0;
    }
}
