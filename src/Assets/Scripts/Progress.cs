/*
 * Loads lifetime player statistics from PlayerPrefs into static fields, using 0 for any missing
 * key. The fields are static, so constructing any instance reloads the shared values that every
 * caller reads.
 */
using UnityEngine;

public class Progress
{
    public static int bestScore,
                        pointsAccumulated,
                        farthestDistance,
                        mostPresents,
                        totalCandyCanesCollected,
                        totalSnowmenJumpedOn,
                        gamesPlayed;
    public static bool sawHowToPlay;

    public Progress()
    {
        bestScore = PlayerPrefs.GetInt("bestScore", 0);
        pointsAccumulated = PlayerPrefs.GetInt("pointsAccumulated", 0);
        farthestDistance = PlayerPrefs.GetInt("farthestDistance", 0);
        mostPresents = PlayerPrefs.GetInt("mostPresents", 0);
        totalCandyCanesCollected = PlayerPrefs.GetInt("totalCandyCanesCollected", 0);
        totalSnowmenJumpedOn = PlayerPrefs.GetInt("totalSnowmenJumpedOn", 0);
        gamesPlayed = PlayerPrefs.GetInt("gamesPlayed", 0);
        // The flag is stored as an int because PlayerPrefs has no bool type; any nonzero value
        // counts as seen.
        if (PlayerPrefs.GetInt("sawHowToPlay", 0) == 0)
        {
            sawHowToPlay = false;
        }
        else
        {
            sawHowToPlay = true;
        }
    }
}
