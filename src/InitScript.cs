using UnityEngine;

/// <summary>
/// The player's progress in PlayerPrefs: Coins, Stars&lt;level&gt;, StarReward&lt;chapter&gt;_&lt;gift&gt;, RateShown and
/// CurrentLevel.
/// </summary>
public class InitScript
{
    public static int GetCoinsCount()
    {
        return PlayerPrefs.GetInt("Coins");
    }

    public static void AddCoinsCount(int count)
    {
        PlayerPrefs.SetInt("Coins", GetCoinsCount() + count);
    }

    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    /// <summary>
    /// The stars of the chapter's 20 levels: chapter c holds levels 20c to 20c + 19.
    /// </summary>
    public static int GetStarCountByChapter(int chapter)
    {
        int stars = 0;
        for (int level = chapter * 20; level < chapter * 20 + 20; level++)
            stars += PlayerPrefs.GetInt("Stars" + level);
        return stars;
    }

    public static bool GetStarRewardHasGet(int chapter, int giftIndex)
    {
        return PlayerPrefs.GetInt("StarReward" + chapter + "_" + giftIndex) == 1;
    }

    public static void SetStarRewardHasGet(int chapter, int giftIndex, bool hasGet)
    {
        PlayerPrefs.SetInt("StarReward" + chapter + "_" + giftIndex, hasGet ? 1 : 0);
    }

    public static void SetFirstShowRate()
    {
        PlayerPrefs.SetInt("RateShown", 1);
    }
}
