using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using FruitGarden;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PageTests
{
    class Probe : TTUIPage
    {
        public readonly List<string> names = new List<string>();

        public Probe(params string[] messages) : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
            Controller.Instance.RegisterViewCommand(this, messages);
        }

        public override void OnMessage(IMessage message) => names.Add(message.Name);
    }

    /// <summary>
    /// Starts level 1 for a player with these prefs; its TargetPage shows.
    /// </summary>
    static TTUIPage StartLevel(string prefs = "")
    {
        File.WriteAllText("PlayerPrefs.txt", prefs);
        Game.Start();
        LevelManager.Instance.LoadLevel(1);
        return TTUIPage.allPages["TargetPage"];
    }

    static TTUIPage Show<T>(string prefs = "") where T : TTUIPage, new()
    {
        StartLevel(prefs);
        TTUIPage.ShowPage<T>();
        return TTUIPage.allPages[typeof(T).Name];
    }

    static string Click(TTUIPage page, string path) =>
        Game.Output(() => page.transform.Find(path).GetComponent<Button>().onClick.Invoke());

    static string Text(TTUIPage page, string path) => page.transform.Find(path).GetComponent<Text>().text;

    static void Wait(float seconds) => DOTween.ManualUpdate(seconds, seconds);

    [Fact]
    public void TargetPageShowsTheTargetsThenStartsPlay()
    {
        TTUIPage page = StartLevel();
        Transform targets = page.transform.Find("frame/targets");
        Assert.Equal("Items/0_1", targets.Find("target1").GetComponent<Image>().sprite.name);
        Assert.Equal("Items/3_0", targets.Find("target2").GetComponent<Image>().sprite.name);
        Assert.False(targets.Find("target4").gameObject.activeSelf);

        Wait(2.5f);
        Assert.Equal(GameState.READY, LevelManager.Instance.GameState);
        Wait(0.1f);
        Assert.Equal(GameState.PLAYING, LevelManager.Instance.GameState);
        Assert.False(page.gameObject.activeSelf);
    }

    [Fact]
    public void OutOfLimitPageSellsFiveMovesForNinetyCoins()
    {
        TTUIPage page = Show<OutOfLimitPage>("Coins=100");
        Assert.Equal("90", Text(page, "Frame/Buttons/Button-Buy/Text"));
        Assert.Equal("100", Text(page, "Frame/Button-coin/Text"));

        Click(page, "Frame/Buttons/Button-Buy");
        Assert.Equal(10, InitScript.GetCoinsCount());
        Wait(0.3f);
        Assert.Equal(25, LevelManager.Instance.data.moves);
        Assert.Equal(GameState.PLAYING, LevelManager.Instance.GameState);
        Assert.False(page.gameObject.activeSelf);
    }

    [Fact]
    public void RatePageRecordsThePromptOnRate()
    {
        TTUIPage page = Show<RatePage>();
        Assert.StartsWith("SDK 37", Click(page, "Frame/Button-Rate"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateShown"));
    }

    [Fact]
    public void RemoveADPageBuysByBundleAndClosesWhenBought()
    {
        TTUIPage page = Show<RemoveADPage>();
        Assert.Contains("\"stringValue\":\"com.example.removeads\"", Click(page, "Frame/Buttons/Button-buy"));

        AppFacade.Instance.SendMessageCommand("BUY_REMOVE_COMPLETE", null);
        Wait(0.3f);
        Assert.False(page.gameObject.activeSelf);
    }

    [Fact]
    public void RewardsStarsRemainPageShowsTheChapterAndLeaves()
    {
        Probe probe = new Probe("GAME_LEVEL_PAGE_HIDE", "ShowHomePage");
        TTUIPage page = Show<RewardsStarsRemainPage>("CurrentLevel=45\nStars40=3\nStars41=22\nStars39=9");
        Assert.Equal("25/60", Text(page, "Frame/star/Text"));
        Assert.Equal("15", Text(page, "Frame/content/Text"));

        Click(page, "Frame/Button-leave");
        Wait(0.3f);
        Assert.Equal(new[] { "GAME_LEVEL_PAGE_HIDE", "ShowHomePage" }, probe.names);
        Assert.False(page.gameObject.activeSelf);
    }

    [Fact]
    public void StarsRewardsPagePaysAGiftOnce()
    {
        TTUIPage page = Show<StarsRewardsPage>("Coins=5\nStars20=45");
        AppFacade.Instance.SendMessageCommand("ON_SHOW_STAR_REWARDS_PAGE", new StarRewardData(1, 1));
        Assert.Equal("30", Text(page, "Frame/content/active/coins/Text"));

        Click(page, "Frame/content/active/Button-claim");
        Assert.Equal(35, InitScript.GetCoinsCount());
        Assert.True(InitScript.GetStarRewardHasGet(1, 1));
    }

    [Fact]
    public void BoundLoaderLoadsEveryPageFromResources()
    {
        Game.Start();
        foreach (string name in new[] { "TargetPage", "OutOfLimitPage", "RatePage", "RemoveADPage", "RewardsStarsRemainPage", "StarsRewardsPage", "GameFailedPage" })
            Assert.NotEmpty(((GameObject)TTUIPage.delegateSyncLoadUI("UI/" + name)).transform);
    }

    [Fact]
    public void OutOfLimitPageOtherWays()
    {
        TTUIPage page = Show<OutOfLimitPage>("Coins=89");
        Assert.StartsWith("SDK 11", Click(page, "Frame/Buttons/Button-Buy"));
        Assert.StartsWith("SDK 11", Click(page, "Frame/Button-coin"));
        Assert.Equal(89, InitScript.GetCoinsCount());

        string sdk = Click(page, "Frame/Buttons/Button-Free");
        Assert.Matches("^SDK 3 null\\s+SDK 34 .*WATCH_VIDEO", sdk);
        AppFacade.Instance.SendMessageCommand("VIDEO_RESP", true);
        Wait(0.3f);
        Assert.Equal(25, LevelManager.Instance.data.moves);

        TTUIPage.ShowPage<OutOfLimitPage>();
        Click(page, "Frame/Button-close");
        Wait(0.3f);
        Assert.False(page.gameObject.activeSelf);
        Assert.True(TTUIPage.allPages["GameFailedPage"].gameObject.activeSelf);
    }

    [Fact]
    public void GiftsBelowTheirThresholdOrTakenPayNothing()
    {
        TTUIPage page = Show<StarsRewardsPage>("Coins=5\nStars20=45\nStarReward1_1=1");
        AppFacade.Instance.SendMessageCommand("ON_SHOW_STAR_REWARDS_PAGE", new StarRewardData(1, 1));
        Click(page, "Frame/content/active/Button-claim");
        Assert.Equal(5, InitScript.GetCoinsCount());

        AppFacade.Instance.SendMessageCommand("ON_SHOW_STAR_REWARDS_PAGE", new StarRewardData(1, 2));
        Assert.False(page.transform.Find("Frame/content/active").gameObject.activeSelf);
        Assert.Equal("15", Text(page, "Frame/content/unactive/num"));
        Assert.Equal("45/60", Text(page, "Frame/content/unactive/star/Text"));
    }

    [Fact]
    public void RateCloseRecordsNothingAndATapStartsPlayOnce()
    {
        TTUIPage page = Show<RatePage>();
        Click(page, "Frame/Button-Close");
        Assert.Equal(0, PlayerPrefs.GetInt("RateShown"));

        TTUIPage target = StartLevel();
        target.transform.Find("Trigger").GetComponent<EventTrigger>().triggers[0].callback.Invoke(new BaseEventData());
        Assert.Equal(GameState.PLAYING, LevelManager.Instance.GameState);
        Assert.False(target.gameObject.activeSelf);
        LevelManager.Instance.GameState = GameState.READY;
        Wait(3);
        Assert.Equal(GameState.READY, LevelManager.Instance.GameState);
    }
}
