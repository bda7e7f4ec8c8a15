/*
 * Tests the game by building and starting its scene with the same calls the example uses, then
 * checking object visibility, Text components, PlayerPrefs and the captured console output. Each
 * test starts from empty PlayerPrefs and a fresh output buffer. Host.Advance moves the clock so
 * that InvokeRepeating work runs. Saved and StoreTime write PlayerPrefs before a later Play, so
 * the scene starts as if that state had been saved earlier. A second Play in one test acts as a
 * restart that keeps the prefs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's clock, scene and PlayerPrefs: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Buffers everything written to the console, so tests can check for trigger names, "Ad shown"
    /// and log lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so every test begins with cleared PlayerPrefs and
    /// an empty buffer.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    /// <summary>
    /// Looks the script up on each read instead of caching it, so a call made after a later Play
    /// does not keep a reference taken before it.
    /// </summary>
    static MainScript Main { get { return Scene.Get<MainScript>(); } }

    static int Progress { get { return PlayerPrefs.GetInt("Progress"); } }

    static bool Shown(string name)
    {
        return Scene.Objects[name].activeSelf;
    }

    static string TextOf(string name)
    {
        return Scene.Get<Text>(name).text;
    }

    /// <summary>
    /// Host.Start sends OnEnable and then Start to the active objects, so assertions made right
    /// after Play see the scene as it starts.
    /// </summary>
    static void Play()
    {
        Scene.Build();
        Host.Start();
    }

    // A game saved earlier, started again.
    static void Saved(int progress, string plant)
    {
        // Set before a Play, these keys make the next start read progress and plant from
        // PlayerPrefs.
        PlayerPrefs.SetInt("reload6", 0);
        PlayerPrefs.SetInt("Progress", progress);
        PlayerPrefs.SetString("CurrentPlant", plant);
    }

    /// <summary>
    /// Writes the moment that lies the given span before now under six keys, from prefix + "year"
    /// to prefix + "second"; for example, prefix "Bonus" with 210 minutes writes Bonusyear through
    /// Bonussecond.
    /// </summary>
    static void StoreTime(string prefix, TimeSpan ago)
    {
        var time = DateTime.Now - ago;
        PlayerPrefs.SetInt(prefix + "year", time.Year);
        PlayerPrefs.SetInt(prefix + "month", time.Month);
        PlayerPrefs.SetInt(prefix + "day", time.Day);
        PlayerPrefs.SetInt(prefix + "hour", time.Hour);
        PlayerPrefs.SetInt(prefix + "minute", time.Minute);
        PlayerPrefs.SetInt(prefix + "second", time.Second);
    }

    // Holds the pour button until the cup is filled past the share given.
    static void Pour(PressTea tea, float share)
    {
        tea.OnPointerDownUp();
        // Steps in 0.05 s so the loop stops soon after the share is passed; it relies on the held
        // button raising TeaAmount as the clock runs.
        while (tea.TeaAmount <= tea.CupAmount * share) { Host.Advance(0.05); }
        tea.OnPointerUpUp();
    }

    [Fact]
    public void FirstStartShowsTheWelcomeTheTutorialOnceAndANewPlant()
    {
        Play();
        Assert.True(Shown("WelcomePanel"));
        Assert.False(Shown("Loading"));
        Assert.False(Shown("GamePlay"));
        Assert.True(Shown("Tutorial"));
        Assert.Contains("Trigger Start on StartButton", output.ToString());
        foreach (var upgrade in new[] { "water", "udobr", "lamp", "room", "gorshok" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(upgrade));
            Assert.True(Shown(upgrade + "1"));
        }
        Assert.True(Shown("a"));
        Assert.Equal(110000, PlayerPrefs.GetInt("Money"));
        // Lets any invoke due within 0.1 s run before the texts are read.
        Host.Advance(0.1);
        Assert.Equal("1", TextOf("Lvl"));
        Assert.Equal("0", TextOf("Money"));

        // Same PlayerPrefs, second start: the tutorial must not show again.
        Play();
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void LoadingShowsOneTipThenTheGameOrTheBonusForTheTimeAway()
    {
        Play();
        Scene.Get<Loading>().StartTimer();
        // Exactly one of the tips t1 to t13 may be visible.
        Assert.Single(Enumerable.Range(1, 13), i => Shown("t" + i));
        Host.Advance(5);
        Assert.False(Shown("Loading"));
        Assert.True(Shown("GamePlay"));
        Assert.Contains("Start Check", output.ToString());
        Assert.DoesNotContain("OpenBonus", output.ToString());

        StoreTime("Bonus", TimeSpan.FromMinutes(210));
        Play();
        Scene.Get<Loading>().StartTimer();
        Host.Advance(5);
        Assert.Contains("Trigger OpenBonus", output.ToString());
        // 210 minutes away is read as 3 hours and 30 minutes.
        Assert.Equal("3", TextOf("Hours"));
        Assert.Equal("30", TextOf("Minutes"));

        StoreTime("Bonus", TimeSpan.FromHours(30));
        Play();
        Scene.Get<Loading>().StartTimer();
        Host.Advance(5);
        // After 30 hours away the test expects 10, not 30.
        Assert.Equal("10", TextOf("Hours"));
        Main.PressBonus();
        Assert.True(DateTime.Now - Main.BonusStart < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void WateringGrowsThePlantOnceUntilTheCooldownIsOver()
    {
        Play();
        Main.PressWater();
        Host.Advance(2);
        Assert.Equal(8, Progress);
        Assert.Equal("7", TextOf("Money"));
        Assert.True(Shown("WaterTimer"));
        Assert.StartsWith("3:14:", TextOf("WaterTimer"));

        // A second press inside the cooldown must leave Progress at 8.
        Main.PressWater();
        Host.Advance(2);
        Assert.Equal(8, Progress);

        // The timer showed 3:14, so it had about 194 minutes left; backdating by 200 minutes puts
        // the cooldown in the past.
        StoreTime("water", TimeSpan.FromMinutes(200));
        Main.SetWaterTime();
        Host.Advance(1);
        Assert.False(Shown("WaterTimer"));
        Assert.True(Main.WaterActive);
    }

    [Fact]
    public void FertilisingGrowsThePlantWithItsOwnCooldown()
    {
        Play();
        Main.PressManure();
        Host.Advance(2);
        Assert.Equal(13, Progress);
        Assert.Equal("9", TextOf("Money"));
        Assert.StartsWith("5:14:", TextOf("ManureTimer"));
    }

    [Fact]
    public void TeaRoundScoresCupsAndEndsOnTheThirdMistake()
    {
        Play();
        Main.PressTea();
        var tea = Scene.Get<PressTea>("TeaPanel");
        Assert.True(Shown("TeaPanel"));

        Pour(tea, 0.75f);
        // Pouring to 75% and then scoring earns 1 coin and sets the record to 1.
        tea.Itogi();
        Assert.Equal("1", TextOf("MoneyText"));
        Assert.Equal(1, PlayerPrefs.GetInt("TeaRecord"));

        tea.GenerateCup();
        // Share 1 pours past the cup's amount, which the test counts as the first mistake.
        Pour(tea, 1f);
        Host.Advance(0.1);
        Assert.True(Shown("Cross1"));
        Assert.False(Shown("Cross2"));

        // Scoring a new cup without pouring is the second mistake; the panel stays open until the
        // third.
        tea.GenerateCup();
        tea.Itogi();
        Host.Advance(0.1);
        Assert.True(Shown("Cross2"));
        Assert.True(Shown("TeaPanel"));

        tea.GenerateCup();
        tea.Itogi();
        Host.Advance(1);
        Assert.False(Shown("TeaPanel"));
        Assert.Contains("Ad shown", output.ToString());
        Assert.Contains("Trigger TeaMoney", output.ToString());
        Assert.Equal(1, Progress);
        Assert.Equal("1", TextOf("Money"));
        Assert.StartsWith("1:4:", TextOf("TeaTimer"));
    }

    [Fact]
    public void LevelBarAndEndFollowTheProgress()
    {
        Saved(250, "aa");
        Play();
        Assert.Equal("3", TextOf("Lvl"));
        // The third argument is xUnit's number of decimal places, so the width is compared to 3
        // places.
        Assert.Equal(300f, Scene.Get<RectTransform>("ShkalaLvl").sizeDelta.x, 3);
        Assert.False(Shown("End"));
        Host.Advance(1);
        Assert.Equal("1", TextOf("GrowSpeed"));

        Saved(1750, "aaaaa");
        Play();
        Assert.Equal("12", TextOf("Lvl"));
        Assert.True(Shown("End"));
    }

    [Fact]
    public void LevelThreeOpensTheChoiceAndTheChosenBranchGrows()
    {
        Play();
        // Writing the field directly skips play up to this point; 16 seconds of invokes then reach
        // the level-3 choice.
        Main.finalprogress = 211;
        Host.Advance(16);
        Assert.True(Shown("Choosea"));
        Assert.Contains("Trigger StartChoose", output.ToString());

        Scene.Get<UpdatePlant>().SetEvolution("ab");
        Assert.True(Shown("ab"));
        Assert.False(Shown("a"));
        Assert.True(Shown("Generation2"));
    }

    [Fact]
    public void LoadingReopensTheChoiceWhenThePlantLagsBehindTheProgress()
    {
        Saved(700, "aa");
        Play();
        Scene.Get<Loading>().StartTimer();
        Host.Advance(5);
        Assert.True(Shown("Chooseaa"));
        Assert.Contains("Trigger StartChoose", output.ToString());
    }

    [Fact]
    public void MarketSellsAnUpgradeOnlyForEnoughMoney()
    {
        Play();
        var market = Scene.Get<InitMarket>();
        // With only the starting money the purchase must change neither the level nor the money.
        market.Purchase("water2");
        Assert.Equal(1, PlayerPrefs.GetInt("water"));
        Assert.Equal(110000, PlayerPrefs.GetInt("Money"));

        // Both the saved Money and finalmoney are set, so the purchase sees 110500; water2 then
        // takes 100, leaving 110400.
        PlayerPrefs.SetInt("Money", 110500);
        Main.finalmoney = 110500;
        market.Purchase("water2");
        Assert.Equal(2, PlayerPrefs.GetInt("water"));
        Assert.Equal(110400, PlayerPrefs.GetInt("Money"));
        Assert.False(Scene.Get<Button>("water2button").interactable);
        Assert.True(Shown("water2"));
        Assert.False(Shown("water1"));

        // Bought while the water's coins still count up: they are kept.
        Main.PressWater();
        market.Purchase("udobr2");
        Host.Advance(3);
        Assert.Equal(16, Progress);
        Assert.Equal(110400 + 14 - 100, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void RatingButtonsShowAfterEnoughStartsUntilDone()
    {
        Play();
        Assert.False(Shown("RateB"));
        // Number is set before the restart; at 3 the rate button appears.
        PlayerPrefs.SetInt("Number", 3);
        Play();
        Assert.True(Shown("RateB"));
        Assert.False(Shown("Group"));

        // After SetRate the later starts show Group at 5 and then Friend at 7, instead of RateB.
        Scene.Get<Rate>().SetRate();
        PlayerPrefs.SetInt("Number", 5);
        Play();
        Assert.False(Shown("RateB"));
        Assert.True(Shown("Group"));
        Assert.False(Shown("Friend"));

        PlayerPrefs.SetInt("Number", 7);
        Play();
        Assert.True(Shown("Friend"));

        Scene.Get<Rate>().RateGame();
        Assert.Contains("Open https://play.google.com/store/apps/details?id=com.example.MyLittlePlant", output.ToString());
    }

    [Fact]
    public void PaidCoinPackAddsItsCoins()
    {
        Play();
        // Calls the pack's callback directly; in the example the store is asked first and answers
        // every purchase unpaid.
        Scene.Get<Rate>().BuyComplete1(new Product());
        Host.Advance(4);
        Assert.Equal("50", TextOf("Money"));
    }

    [Fact]
    public void ResetStartsTheGameAnew()
    {
        Play();
        Main.PressWater();
        Scene.Get<UpdatePlant>().SetEvolution("ab");
        Host.Advance(2);
        // Sbros is expected to bring Progress, money and the plant back to their first-start
        // values.
        Main.Sbros();
        Host.Advance(0.1);
        Assert.Equal(0, Progress);
        Assert.Equal("0", TextOf("Money"));
        Assert.Equal("a", PlayerPrefs.GetString("CurrentPlant"));
    }
}
