/*
 * Checks the game's scripts through the stubs. Each test gets a fresh Noah and WriteToFile from
 * the constructor and builds items or ad objects with the Item, Ad and Buy helpers. It then drives
 * them by calling their methods, invoking buttons, passing days or moving the clock, and asserts
 * on Noah's numbers and the log text. The stubs keep static state (the ad listeners, the next show
 * result, the clock, the active scene), so tests run one at a time, and Dispose unregisters the ad
 * scripts each test made.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its own scene as Unity would: objects made with AddComponent, Awake and Start called.
public class GameTests : IDisposable
{
    Noah noah;
    WriteToFile manager;
    List<IUnityAdsListener> ads = new List<IUnityAdsListener>();

    public GameTests()
    {
        // Awake points WriteToFile.writeTF at this test's manager, replacing the one left by the
        // test before.
        GameObject game = new GameObject("Game");
        noah = game.AddComponent<Noah>();
        manager = game.AddComponent<WriteToFile>();
        manager.noah = noah;
        manager.logTxt = game.AddComponent<Text>();
        game.SendMessage("Awake");
        game.SendMessage("Start");
    }

    public void Dispose()
    {
        // Advertisement keeps its listeners in a static list; removing this test's ad scripts
        // keeps a later test's Show from reaching them.
        foreach (IUnityAdsListener ad in ads) Advertisement.RemoveListener(ad);
    }

    /// <summary>
    /// Every item gets its own texts, button and panels; the popup starts hidden so a test can see
    /// Purchase show it.
    /// </summary>
    T Item<T>(string tag, int cost = 100) where T : Items
    {
        GameObject obj = new GameObject(typeof(T).Name);
        T item = obj.AddComponent<T>();
        item.noah = noah;
        item.itemTag = tag;
        item.cost = cost;
        item.itemName = typeof(T).Name;
        item.description = "about " + typeof(T).Name;
        item.costTxt = obj.AddComponent<Text>();
        item.nameTxt = new GameObject("Name").AddComponent<Text>();
        item.descTxt = new GameObject("Desc").AddComponent<Text>();
        item.myButton = new GameObject("Buy").AddComponent<Button>();
        item.itemDetails = new GameObject("Details");
        item.addChancePopup = new GameObject("AddChancePopup");
        item.addChancePopup.SetActive(false);
        return item;
    }

    /// <summary>
    /// The cast throws for a type that is not an ad listener; only this object gets Start.
    /// </summary>
    MonoBehaviour Ad(Type type)
    {
        MonoBehaviour ad = new GameObject(type.Name).AddComponent(type);
        ads.Add((IUnityAdsListener)ad);
        ad.gameObject.SendMessage("Start");
        return ad;
    }

    [Fact]
    public void ItemDetailsFillTheTextsAndTheBuyButtonBuysAndClosesThem()
    {
        Knife knife = Item<Knife>("forever", 700);
        noah.chance = 1;
        knife.ShowItemInfo();
        Assert.Equal(new[] { "700", "Knife", "about Knife" }, new[] { knife.costTxt.text, knife.nameTxt.text, knife.descTxt.text });

        knife.myButton.onClick.Invoke();
        // 3000 - 700 = 2300, and the one chance is spent.
        Assert.Equal(2300, noah.money);
        Assert.Equal(0, noah.chance);
        Assert.True(knife.GetActive());
        Assert.Equal(new Items[] { knife }, manager.activeItems);
        Assert.Equal(50, noah.strength);
        Assert.Contains("得到了一把刀！（武力+50）", manager.logTxt.text);
        Assert.False(knife.itemDetails.activeSelf);
    }

    [Fact]
    public void PurchaseNeedsMoneyAndAChanceAndBuysOnlyDailyItemsTwice()
    {
        // A cost of 3001 is one more than the 3000 Noah has, so nothing is bought and the popup
        // stays hidden.
        Rocks rocks = Item<Rocks>("forever", 3001);
        noah.chance = 1;
        rocks.Purchase();
        Assert.Equal((3000, 1, false), (noah.money, noah.chance, rocks.GetActive()));
        Assert.False(rocks.addChancePopup.activeSelf);

        rocks.cost = 100;
        noah.chance = 0;
        rocks.Purchase();
        Assert.Equal((3000, false), (noah.money, rocks.GetActive()));
        Assert.True(rocks.addChancePopup.activeSelf);

        // With three chances, a forever item is still bought only once: 3000 - 100 = 2900, and one
        // chance is used.
        noah.chance = 3;
        rocks.Purchase();
        rocks.Purchase();
        Assert.Equal((2900, 2, 105), (noah.money, noah.chance, noah.mood));

        Ibuprofen ibuprofen = Item<Ibuprofen>("daily");
        // A daily item can be bought twice and is listed twice, spending both remaining chances
        // and 200 more money.
        ibuprofen.Purchase();
        ibuprofen.Purchase();
        Assert.Equal(new Items[] { rocks, ibuprofen, ibuprofen }, manager.activeItems);
        Assert.Equal((2700, 0), (noah.money, noah.chance));
    }

    [Fact]
    public void ConfiscateTakesTheItemAway()
    {
        Mug mug = Item<Mug>("temporary");
        noah.chance = 1;
        mug.Purchase();
        mug.Confiscate();
        Assert.False(mug.GetActive());
        Assert.Empty(manager.activeItems);
    }

    [Fact]
    public void TheQuoteIsOneOfNoahsFive()
    {
        string[] quotes = { "斯是陋室，唯吾德馨。", "小艾……希望她一切都好。", "有时候我在想，如果一切都只是噩梦一场就好了。", "到底是什么人把我带到了这里？", "每次在选择要获取什么东西时，我总有种自己被别人支配之感。" };
        RandomQuotes quote = new GameObject("Quote").AddComponent<RandomQuotes>();
        quote.noahQuote = quote.gameObject.AddComponent<Text>();
        HashSet<string> seen = new HashSet<string>();
        // With 200 draws from five quotes, the chance that one never shows is about 5 × 0.8^200,
        // far too small to matter.
        for (int i = 0; i < 200; i++)
        {
            quote.generateQuote();
            seen.Add(quote.noahQuote.text);
        }
        Assert.True(seen.SetEquals(quotes));
    }

    [Fact]
    public void ObjectsAreShownHiddenAndToggled()
    {
        GameObject panel = new GameObject("Panel");
        ShowHideObj showHide = panel.AddComponent<ShowHideObj>();
        showHide.HideObj(panel);
        Assert.False(panel.activeSelf);
        showHide.ShowObj(panel);
        Assert.True(panel.activeSelf);

        ShowOrHide toggle = panel.AddComponent<ShowOrHide>();
        toggle.SwitchAppear(panel);
        Assert.False(panel.activeSelf);
        toggle.SwitchAppear(panel);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void DelayedHideWaitsForItsDelay()
    {
        GameObject hint = new GameObject("Hint");
        DelayedHide delayedHide = hint.AddComponent<DelayedHide>();
        delayedHide.gObject1 = hint;
        delayedHide.delay = 2f;
        delayedHide.StartCorDisp();
        // The stub clock counts the 2 second delay from when StartCorDisp ran, whatever time
        // earlier tests left on it.
        Time.Advance(1f);
        Assert.True(hint.activeSelf);
        Time.Advance(1f);
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void LoadSceneLoadsTheNamedScene()
    {
        new GameObject("Menu").AddComponent<LoadScene>().LoadScn("Island");
        Assert.Equal("Island", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AdsStartWithTheGameAndTheBannerShows()
    {
        GameObject ads = new GameObject("Ads");
        ads.AddComponent<InitializeAdsScript>();
        ads.AddComponent<BannerAdsScript>();
        ads.SendMessage("Start");
        Assert.True(Advertisement.isInitialized);
        Assert.Equal("BottomBanner", Advertisement.Banner.shownPlacementId);
    }

    [Theory]
    [InlineData(typeof(AddChanceAd))]
    [InlineData(typeof(RewardedAdsButton))]
    public void TheRewardedVideoGivesAChanceOnlyWhenWatchedToTheEnd(Type type)
    {
        Button button = Ad(type).GetComponent<Button>();
        Assert.True(button.interactable);
        button.onClick.Invoke();
        Assert.Equal(1, noah.chance);
        // A skipped view after the reward must not add a second chance.
        Advertisement.nextShowResult = ShowResult.Skipped;
        Advertisement.Show("rewardedVideo");
        Assert.Equal(1, noah.chance);

        // The scene reloads: the old button is destroyed, a new one starts.
        button.gameObject.SendMessage("OnDestroy");
        Ad(type);
        Advertisement.Show("rewardedVideo");
        Assert.Equal(2, noah.chance);
    }

    [Fact]
    public void TheSkipADayAdAddsTenDaySkips()
    {
        // Destroying one skip ad and starting another must leave one listener: 10 day skips, not
        // 20.
        Ad(typeof(DaySkipAdButton)).gameObject.SendMessage("OnDestroy");
        Ad(typeof(DaySkipAdButton));
        Advertisement.Show("SkipADay");
        Assert.Equal(10, manager.daySkipCounter);
    }

    T Buy<T>() where T : Items
    {
        T item = Item<T>("forever");
        // One extra chance per purchase, so Buy never fails for want of a chance.
        noah.chance += 1;
        item.Purchase();
        return item;
    }

    [Fact]
    public void PassingDaysReadsTheBibleAndRunsTheWeek()
    {
        Buy<BibleBook>();
        for (int i = 0; i < 6; i++) manager.PassDay();
        // day starts at 0, so six PassDay calls reach day 6 with the week unchanged.
        Assert.Equal((130, 110, 5, 6, 0), (noah.hp, noah.mood, noah.eq, noah.day, noah.week));
        Assert.Contains("读完了圣经的前六分之6", manager.logTxt.text);
        // The seventh call makes day 7, which wraps to day 1 and week 1, and the book is finished.
        manager.PassDay();
        Assert.Equal((130, 120, 15, 1, 1), (noah.hp, noah.mood, noah.eq, noah.day, noah.week));
        Assert.Contains("终于读完了", manager.logTxt.text);
    }

    [Fact]
    public void TheBooksGiveLessEachDay()
    {
        Buy<EQBook>();
        Buy<StrengthBook>();
        // Each book gives 8 on the first day and 2 less on each day after, down to 0 on the fifth.
        foreach (int gain in new[] { 8, 6, 4, 2, 0 })
        {
            int eq = noah.eq, strength = noah.strength;
            manager.PassDay();
            Assert.Equal((gain, gain), (noah.eq - eq, noah.strength - strength));
        }
        Assert.Contains("阅读生存手册的第5天，庇护所完成度+2", manager.logTxt.text);
        Assert.Contains("阅读葵花宝典的第5天，武力+2", manager.logTxt.text);
    }

    [Fact]
    public void DailyEffectsActOnTheirThresholds()
    {
        Hammer hammer = Buy<Hammer>();
        // One day with the hammer gives progress 2 and eq 1; with mood at 79, progress rises by
        // only one point.
        manager.PassDay();
        Assert.Equal((2, 1), (noah.progress, noah.eq));
        noah.mood = 79;
        manager.PassDay();
        Assert.Equal(3, noah.progress);
        hammer.Confiscate();

        Buy<Ibuprofen>();
        // At hp 51 Ibuprofen does nothing; at 50 it adds 10 hp and 1 mood.
        noah.hp = 51;
        manager.PassDay();
        Assert.Equal((51, 79), (noah.hp, noah.mood));
        noah.hp = 50;
        manager.PassDay();
        Assert.Equal((60, 80), (noah.hp, noah.mood));
        Assert.Contains("吃一片艾布坡酚", manager.logTxt.text);

        Buy<Photograph>();
        // Buying the photograph brings mood from 80 to 60; a day at 60 leaves it, and a day at 50
        // lifts it back to 60.
        Assert.Equal(60, noah.mood);
        manager.PassDay();
        Assert.Equal(60, noah.mood);
        noah.mood = 50;
        manager.PassDay();
        Assert.Equal(60, noah.mood);
        Assert.Contains("又拿出了与小艾的合照", manager.logTxt.text);
    }

    [Fact]
    public void TheGraverMakesProgressOnDayFive()
    {
        manager.graver = Buy<Graver>();
        // Nothing happens on the first four days; the graver acts on day 5.
        for (int i = 0; i < 4; i++) manager.PassDay();
        Assert.Equal(0, noah.progress);
        manager.PassDay();
        Assert.Equal(1, noah.progress);
        Assert.Contains("偶尔用刻刀刻一下其他东西也不错", manager.logTxt.text);
    }

    [Fact]
    public void AnAdRewardsOnlyItsOwnPlacement()
    {
        Ad(typeof(DaySkipAdButton));
        Ad(typeof(AddChanceAd));
        // Each ad rewards only its own placement: the SkipADay show adds 10 day skips and no
        // chance.
        Advertisement.Show("SkipADay");
        Assert.Equal((10, 0), (manager.daySkipCounter, noah.chance));
        Advertisement.Show("rewardedVideo");
        Assert.Equal((10, 1), (manager.daySkipCounter, noah.chance));
    }
}
