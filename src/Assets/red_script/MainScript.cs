/*
 * Drives the main game screen: three cooldown actions (water, tea, manure), a bonus time stamp, a
 * level bar built from stored Progress, and balance displays. Each press saves the current local
 * time field by field to PlayerPrefs and rebuilds the matching DateTime with its Set...Time
 * method. CheckTimers, run once a second, compares elapsed time with a fixed TimeSpan to lock each
 * action and show a countdown. Progress and Money live in PlayerPrefs; finalprogress and
 * finalmoney are targets that Fast, every 0.07 s, approaches by one per tick while redrawing the
 * bar and balance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MainScript : MonoBehaviour
{

    public Animator GamePlay;
    public GameObject WaterTimer;
    public GameObject ManureTimer;
    public GameObject TeaTimer;
    public GameObject TeaPanel;
    /// <summary>
    /// Cooldowns as (days, hours, minutes, seconds): tea 1 h 5 min, water 3 h 15 min, manure 5 h 15
    /// min. All are under a day, so the Hours, Minutes and Seconds parts used in CheckTimers give
    /// the full remaining time.
    /// </summary>
    public TimeSpan TeaDifference = new TimeSpan(0, 1, 5, 0);
    public TimeSpan WaterDifference = new TimeSpan(0, 3, 15, 0);
    public TimeSpan ManureDifference = new TimeSpan(0, 5, 15, 0);
    public DateTime WaterStart;
    public DateTime ManureStart;
    public DateTime TeaStart;
    public DateTime BonusStart;
    /// <summary>
    /// True when the action may be pressed; CheckTimers overwrites these every second.
    /// </summary>
    public bool WaterActive = true;
    public bool ManureActive = true;
    public bool TeaActive = true;
    public Text Lvl;
    public GameObject ShkalaLvl;
    public int progress;
    public int overprogress;
    public int progressdif;
    /// <summary>
    /// Targets for the count-up in Fast: stored Progress and Money rise by one per tick until they
    /// reach these.
    /// </summary>
    public int finalprogress = 0;
    public int finalmoney = 0;
    public Text Money;
    public Text Money2;
    public Text GrowSpeed;
    /// <summary>
    /// Set true in Start and cleared once End is shown, so End appears at most once per scene load.
    /// </summary>
    private bool Once;
    public GameObject End;

    public GameObject Tutorial;

    public void PressWater()
    {
        // Ignored while the cooldown runs. Saving the time and reloading WaterStart starts a fresh
        // cooldown that CheckTimers picks up on its next tick.
        if (WaterActive == true)
        {
            PlayerPrefs.SetInt("wateryear", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("watermonth", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("waterday", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("waterhour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("waterminute", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("watersecond", System.DateTime.Now.Second);
            SetWaterTime();
            GamePlay.SetTrigger("Yes");
            Debug.Log("Water");
        }
    }
    public void PressTea()
    {
        if (TeaActive == true)
        {
            PlayerPrefs.SetInt("teayear", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("teamonth", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("teaday", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("teahour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("teaminute", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("teasecond", System.DateTime.Now.Second);
            SetTeaTime();
            // Besides starting its cooldown, tea opens TeaPanel and fires the Tea trigger.
            TeaPanel.SetActive(true);
            GamePlay.SetTrigger("Tea");
            Debug.Log("Tea");
        }
    }
    public void PressBonus()
    {
        // No cooldown gate here: each call overwrites the stored bonus time.
        PlayerPrefs.SetInt("Bonusyear", System.DateTime.Now.Year);
        PlayerPrefs.SetInt("Bonusmonth", System.DateTime.Now.Month);
        PlayerPrefs.SetInt("Bonusday", System.DateTime.Now.Day);
        PlayerPrefs.SetInt("Bonushour", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("Bonusminute", System.DateTime.Now.Minute);
        PlayerPrefs.SetInt("Bonussecond", System.DateTime.Now.Second);
        SetBonusTime();
    }
    public void PressManure()
    {
        if (ManureActive == true)
        {
            PlayerPrefs.SetInt("Manureyear", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("Manuremonth", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("Manureday", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("Manurehour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("Manureminute", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("Manuresecond", System.DateTime.Now.Second);
            SetManureTime();
            GamePlay.SetTrigger("Udobr");
            Debug.Log("Manure");
        }

    }

    public void SetWaterTime()
    {
        // Starts from DateTime's default (year 1, January 1, midnight) and adds the stored fields
        // minus their base. Year Y, month M and day D become AddYears(Y-1), AddMonths(M-1) and
        // AddDays(D-1), giving Y-M-D; hour, minute and second are added directly. Sub-second
        // precision is lost. With no saved key, WaterStart stays at the default.
        WaterStart = new DateTime();
        if (PlayerPrefs.HasKey("wateryear"))
        {
            WaterStart = WaterStart.AddYears(PlayerPrefs.GetInt("wateryear") - 1);
            WaterStart = WaterStart.AddMonths(PlayerPrefs.GetInt("watermonth") - 1);
            WaterStart = WaterStart.AddDays(PlayerPrefs.GetInt("waterday") - 1);
            WaterStart = WaterStart.AddHours(PlayerPrefs.GetInt("waterhour"));
            WaterStart = WaterStart.AddMinutes(PlayerPrefs.GetInt("waterminute"));
            WaterStart = WaterStart.AddSeconds(PlayerPrefs.GetInt("watersecond"));
        }
    }
    public void SetTeaTime()
    {
        // Same reconstruction as SetWaterTime, using the tea keys.
        TeaStart = new DateTime();
        if (PlayerPrefs.HasKey("teayear"))
        {
            TeaStart = TeaStart.AddYears(PlayerPrefs.GetInt("teayear") - 1);
            TeaStart = TeaStart.AddMonths(PlayerPrefs.GetInt("teamonth") - 1);
            TeaStart = TeaStart.AddDays(PlayerPrefs.GetInt("teaday") - 1);
            TeaStart = TeaStart.AddHours(PlayerPrefs.GetInt("teahour"));
            TeaStart = TeaStart.AddMinutes(PlayerPrefs.GetInt("teaminute"));
            TeaStart = TeaStart.AddSeconds(PlayerPrefs.GetInt("teasecond"));
        }
    }
    public void SetBonusTime()
    {
        // Same reconstruction as SetWaterTime, using the Bonus keys.
        BonusStart = new DateTime();
        if (PlayerPrefs.HasKey("Bonusyear"))
        {
            BonusStart = BonusStart.AddYears(PlayerPrefs.GetInt("Bonusyear") - 1);
            BonusStart = BonusStart.AddMonths(PlayerPrefs.GetInt("Bonusmonth") - 1);
            BonusStart = BonusStart.AddDays(PlayerPrefs.GetInt("Bonusday") - 1);
            BonusStart = BonusStart.AddHours(PlayerPrefs.GetInt("Bonushour"));
            BonusStart = BonusStart.AddMinutes(PlayerPrefs.GetInt("Bonusminute"));
            BonusStart = BonusStart.AddSeconds(PlayerPrefs.GetInt("Bonussecond"));
        }
    }
    public void SetManureTime()
    {
        // Same reconstruction as SetWaterTime, using the Manure keys.
        ManureStart = new DateTime();
        if (PlayerPrefs.HasKey("Manureyear"))
        {
            ManureStart = ManureStart.AddYears(PlayerPrefs.GetInt("Manureyear") - 1);
            ManureStart = ManureStart.AddMonths(PlayerPrefs.GetInt("Manuremonth") - 1);
            ManureStart = ManureStart.AddDays(PlayerPrefs.GetInt("Manureday") - 1);
            ManureStart = ManureStart.AddHours(PlayerPrefs.GetInt("Manurehour"));
            ManureStart = ManureStart.AddMinutes(PlayerPrefs.GetInt("Manureminute"));
            ManureStart = ManureStart.AddSeconds(PlayerPrefs.GetInt("Manuresecond"));
        }
    }
    public void CheckTimers()
    {
        // An action is ready when it was never pressed or when more than its cooldown has passed.
        // Otherwise the remaining time shows as hours:minutes:seconds without zero padding. Water
        // pressed 1 h 2 min 3 s ago shows 2:12:57.
        if ((DateTime.Now - WaterStart) > WaterDifference || !PlayerPrefs.HasKey("wateryear"))
        {
            WaterTimer.SetActive(false);
            WaterActive = true;
        }
        else
        {
            WaterActive = false;
            WaterTimer.SetActive(true);
            WaterTimer.GetComponent<Text>().text = (WaterDifference - (DateTime.Now - WaterStart)).Hours + ":" + (WaterDifference - (DateTime.Now - WaterStart)).Minutes + ":" + (WaterDifference - (DateTime.Now - WaterStart)).Seconds;
        }
        // Same rule as water, with the 1 h 5 min tea cooldown.
        if ((DateTime.Now - TeaStart) > TeaDifference || !PlayerPrefs.HasKey("teayear"))
        {
            TeaTimer.SetActive(false);
            TeaActive = true;
        }
        else
        {
            TeaActive = false;
            TeaTimer.SetActive(true);
            TeaTimer.GetComponent<Text>().text = (TeaDifference - (DateTime.Now - TeaStart)).Hours + ":" + (TeaDifference - (DateTime.Now - TeaStart)).Minutes + ":" + (TeaDifference - (DateTime.Now - TeaStart)).Seconds;
        }
        // Same rule as water, with the 5 h 15 min manure cooldown.
        if ((DateTime.Now - ManureStart) > ManureDifference || !PlayerPrefs.HasKey("Manureyear"))
        {
            ManureTimer.SetActive(false);
            ManureActive = true;
        }
        else
        {
            ManureActive = false;
            ManureTimer.SetActive(true);
            ManureTimer.GetComponent<Text>().text = (ManureDifference - (DateTime.Now - ManureStart)).Hours + ":" + (ManureDifference - (DateTime.Now - ManureStart)).Minutes + ":" + (ManureDifference - (DateTime.Now - ManureStart)).Seconds;
        }
    }

    private void SetProgress()
    {
        // A missing key is created at 0 so that later reads and Fast start from a defined value.
        if(PlayerPrefs.HasKey("Progress")) { progress = PlayerPrefs.GetInt("Progress"); }
        else { progress = 0; PlayerPrefs.SetInt("Progress", 0); }
        // Level thresholds are cumulative, with each level needing 10 more points than the last
        // (100, 110, ... 210). Every check runs, so the last one passed wins. Progress 250 is
        // above 210 but not 330, giving level 3, overprogress 40 and progressdif 120. A negative
        // progress matches none and leaves the previous values.
        if (progress >= 0) { Lvl.text = "1"; overprogress = progress; progressdif = 100; }
        if (progress > 100) { Lvl.text = "2"; overprogress = progress - 100; progressdif = 110; }
        if (progress > 210) { Lvl.text = "3"; overprogress = progress - 210; progressdif = 120; }
        if (progress > 330) { Lvl.text = "4"; overprogress = progress - 330; progressdif = 130; }
        if (progress > 460) { Lvl.text = "5"; overprogress = progress - 460; progressdif = 140; }
        if (progress > 600) { Lvl.text = "6"; overprogress = progress - 600; progressdif = 150; }
        if (progress > 750) { Lvl.text = "7"; overprogress = progress - 750; progressdif = 160; }
        if (progress > 910) { Lvl.text = "8"; overprogress = progress - 910; progressdif = 170; }
        if (progress > 1080) { Lvl.text = "9"; overprogress = progress - 1080; progressdif = 180; }
        if (progress > 1260) { Lvl.text = "10"; overprogress = progress - 1260; progressdif = 190; }
        if (progress > 1450) { Lvl.text = "11"; overprogress = progress - 1450; progressdif = 200; }
        if (progress > 1650) { Lvl.text = "12"; overprogress = progress - 1650; progressdif = 210; }
        // Caps the count within a level at 210, the largest span, which limits the bar width at
        // level 12.
        if (overprogress > 210) { overprogress = 210;  }
        // Bar width is 900 times the fraction of the current level completed; for the example
        // above, 900*40/120 = 300.
        ShkalaLvl.GetComponent<RectTransform>().sizeDelta = new Vector2(900f*overprogress/progressdif, 3.8f);
        // Past 1700 the End object is shown, but only while Once is still true.
        if(progress > 1700 && Once == true) { End.SetActive(true); Once = false; }
    }
    private void SetMoney()
    {

        // The shown balance is the stored value minus the 110000 offset that Sbros starts from, so
        // a fresh save shows 0.
        Money.text = (PlayerPrefs.GetInt("Money") - 110000).ToString();
    }

    void Start()
    {
        Once = true;
        // When reload6 is missing, Sbros wipes all PlayerPrefs before anything else reads them. It
        // then sets reload6 and Ads so the wipe happens only once.
        if (!PlayerPrefs.HasKey("reload6")) { Sbros(); PlayerPrefs.SetInt("reload6", 0); PlayerPrefs.SetInt("Ads", 1); }
        // Runs after the possible wipe, so a reset save shows the tutorial again.
        if (!PlayerPrefs.HasKey("tutor")) { Tutorial.SetActive(true); PlayerPrefs.SetInt("tutor", 1); }
        // Records the bonus time only when none is stored; later runs keep the saved time.
        if (!PlayerPrefs.HasKey("Bonusyear")) { Debug.Log("ебучий бонус инициализирован");PressBonus(); }
        // Rebuilds the start times from storage before the first CheckTimers tick.
        SetWaterTime();
        SetManureTime();
        SetTeaTime();
        SetProgress();
        // Targets begin equal to the stored values, so Fast has nothing to count up until a target
        // is raised.
        finalprogress = PlayerPrefs.GetInt("Progress");
        finalmoney = PlayerPrefs.GetInt("Money");
        // Fast runs about 14 times a second and OneSecond once a second, and both start
        // immediately.
        InvokeRepeating("Fast", 0, 0.07f);
        InvokeRepeating("OneSecond", 0, 1);
    }
    void OneSecond()
    {
        CheckTimers();
        Money2.text = (PlayerPrefs.GetInt("Money") - 110000).ToString();
        // Grow speed is 3 times the product of the room, lamp and gorshok tiers divided by their
        // sum. Tiers 2, 2, 2 give 8/6*3 = 4, and tiers 3, 3, 3 give 27/9*3 = 9. The float cast
        // keeps the division from truncating.
        GrowSpeed.text = ((float)(PlayerPrefs.GetInt("room") * PlayerPrefs.GetInt("lamp") * PlayerPrefs.GetInt("gorshok")) / (PlayerPrefs.GetInt("room") + PlayerPrefs.GetInt("lamp") + PlayerPrefs.GetInt("gorshok")) * 3).ToString();
    }

    void Fast()
    {
        // Progress and Money only rise here, one unit per tick, which gives a count-up effect; a
        // stored value above its target is left as is. Both displays refresh on every tick.
        if (PlayerPrefs.GetInt("Progress") < finalprogress)
        {
            PlayerPrefs.SetInt("Progress", PlayerPrefs.GetInt("Progress") + 1);
        }
        SetProgress();
        if (PlayerPrefs.GetInt("Money") < finalmoney)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1);
        }
        SetMoney();
    }

    public void Sbros()
    {
        // Clears every key, including tiers, timers and the tutorial flag, then restores Progress
        // 0 and Money at the 110000 offset. It also resets the in-memory targets to match, so Fast
        // does not count back up to the old values.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Progress", 0);
        PlayerPrefs.SetInt("Money", 110000);
        finalprogress = 0;
        finalmoney = 110000;
        PlayerPrefs.SetString("CurrentPlant", "a");
    }
    

}
