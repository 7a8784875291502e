// The host's part: plays as a player would, clicking the tiles whose shown numbers add up to the
// target, and reads what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>Clicks a level's button on the map, then the popup's play button; false when the level is locked.</summary>
    public static bool OpenLevel(int level)
    {
        Scenes.Click(GameObject.FindGameObjectsWithTag("Level")[level - 1]);
        GameObject[] play = GameObject.FindGameObjectsWithTag("Play");
        if (play.Length == 0) return false;
        Scenes.Click(play[0]);
        return true;
    }

    /// <summary>
    /// Tiles on the board whose shown numbers add up to the target, the most such tiles when asked
    /// for the longest answer, or null when none do.
    /// </summary>
    public static List<GameObject> FindAnswer(int target, bool longest = false)
    {
        Dictionary<int, List<GameObject>> ways = new Dictionary<int, List<GameObject>> { [0] = new List<GameObject>() };
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Number"))
        {
            int value = int.Parse(tile.GetComponentInChildren<Text>().text);
            foreach (KeyValuePair<int, List<GameObject>> way in ways.ToArray())
                if (!ways.TryGetValue(way.Key + value, out List<GameObject> known) || longest && known.Count < way.Value.Count + 1)
                    ways[way.Key + value] = new List<GameObject>(way.Value) { tile };
        }
        return ways.TryGetValue(target, out List<GameObject> answer) && answer.Count > 0 ? answer : null;
    }

    /// <summary>Clicks the tiles of an answer to the shown target; false when there is none.</summary>
    public static bool Answer()
    {
        if (!int.TryParse(GameManager.instance.targetNumberText.text, out int target)) return false;
        List<GameObject> answer = FindAnswer(target);
        answer?.ForEach(Scenes.Click);
        return answer != null;
    }

    public static bool Ended => MenuManager.instance.winCanvas.activeSelf || MenuManager.instance.loseCanvas.activeSelf;

    /// <summary>
    /// Runs frames until the end screen, answering each target a second after it is shown; after
    /// the given number of answers it lets the time run out. Prints each target and the score.
    /// </summary>
    public static void Play(int answers = int.MaxValue, Action<string> print = null)
    {
        string shown = null;
        float since = 0;
        while (!Ended && Engine.Frame())
        {
            string target = GameManager.instance.targetNumberText.text;
            if (target != shown)
            {
                shown = target;
                since = Time.time;
                print?.Invoke($"{Time.time,6:F1} s  target {target,4}   score {GameManager.instance.pointsText.text}");
            }
            else if (Time.time - since >= 1 && answers > 0 && Answer())
            {
                answers--;
                since = Time.time;
            }
        }
    }
}
