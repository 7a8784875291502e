/*
 * Static PlayerPrefs store for infinite-mode scores. When the kids-mode flag is set, each method
 * appends "_KIDS" to its keys, so kids and normal play keep separate last and best scores;
 * GetBestScoreNormal always reads the normal best.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static void SaveScore(int lastScore)
    {
        var kidsMode = string.Empty;
        if (PlayerPrefs.HasKey("KING_KIDS_MODE_ACTIVATED") && PlayerPrefs.GetInt("KING_KIDS_MODE_ACTIVATED") == 1)
        {
            kidsMode = "_KIDS";
        }
        // With no last score stored yet, the best is set straight to this score; later saves only
        // raise it.
        if (!PlayerPrefs.HasKey("MATH_LAST_SCORE_KING_MODE" + kidsMode))
        {
            PlayerPrefs.SetInt("MATH_BEST_SCORE_KING_MODE" + kidsMode, lastScore);
        }
        else {
            var bestScore = PlayerPrefs.GetInt("MATH_BEST_SCORE_KING_MODE" + kidsMode);
            if (bestScore < lastScore)
            {
                PlayerPrefs.SetInt("MATH_BEST_SCORE_KING_MODE" + kidsMode, lastScore);
            }
        }
        // The last score is written after the best check, which is what lets that check tell a
        // first save from later ones.
        PlayerPrefs.SetInt("MATH_LAST_SCORE_KING_MODE" + kidsMode, lastScore);
        PlayerPrefs.Save();
    }

    public static int GetLastScore()
    {
        var kidsMode = string.Empty;
        if (PlayerPrefs.HasKey("KING_KIDS_MODE_ACTIVATED") && PlayerPrefs.GetInt("KING_KIDS_MODE_ACTIVATED") == 1)
        {
            kidsMode = "_KIDS";
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so no saved game reads as 0.
        return PlayerPrefs.GetInt("MATH_LAST_SCORE_KING_MODE" + kidsMode);
    }

    public static int GetBestScore()
    {
        var kidsMode = string.Empty;
        if (PlayerPrefs.HasKey("KING_KIDS_MODE_ACTIVATED") && PlayerPrefs.GetInt("KING_KIDS_MODE_ACTIVATED") == 1)
        {
            kidsMode = "_KIDS";
        }
        if (!PlayerPrefs.HasKey("MATH_BEST_SCORE_KING_MODE" + kidsMode))
        {
            return 0;
        }

        return PlayerPrefs.GetInt("MATH_BEST_SCORE_KING_MODE" + kidsMode);
    }

    /// <summary>
    /// Used by the score mission cards to judge normal-mode progress whatever the current mode.
    /// </summary>
    public static int GetBestScoreNormal()
    {
        if (!PlayerPrefs.HasKey("MATH_BEST_SCORE_KING_MODE"))
        {
            return 0;
        }

        return PlayerPrefs.GetInt("MATH_BEST_SCORE_KING_MODE");
    }
}
