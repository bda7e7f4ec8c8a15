/*
 * Keeps a growing plant display in step with a saved progress score. Progress is read from the
 * PlayerPrefs key "Progress" and mapped by fixed thresholds to a level from 1 to 12. SetPlants
 * shows one of five generation objects at a scale chosen by that level, and separately activates
 * the plant object whose field name equals the string stored under "CurrentPlant". OneSecond polls
 * progress each second, and when the level rises to 3, 6, 9 or 12 it opens the choice object for
 * the current plant and fires the "StartChoose" trigger. SetEvolution then stores the chosen
 * string and redraws, and CheckError reopens a choice when the stored string's length does not fit
 * the progress band.
 */
using UnityEngine;

public class UpdatePlant : MonoBehaviour {

    /// <summary>
    /// Saved score that drives every level and display decision here; it is set to 0 when the key
    /// is missing.
    /// </summary>
    public int progress;
    /// <summary>
    /// Level at scene start or at the last rise OneSecond handled. OneSecond acts only when
    /// currentlevel exceeds it, so it only ever moves upward.
    /// </summary>
    public int startlevel;
    /// <summary>
    /// Level recomputed from progress on each OneSecond tick.
    /// </summary>
    public int currentlevel;

    /// <summary>
    /// Five growth stages, of which SetPlants leaves at most one active.
    /// </summary>
    public GameObject Generation1;
    public GameObject Generation2;
    public GameObject Generation3;
    public GameObject Generation4;
    public GameObject Generation5;

    /// <summary>
    /// Plant objects, one per possible "CurrentPlant" string of length 1 to 5. SetPlants turns them
    /// all off, then turns on only the one whose field name matches the stored string.
    /// </summary>
    public GameObject a;

    public GameObject aa;
    public GameObject ab;

    public GameObject aaa;
    public GameObject aab;
    public GameObject aba;
    public GameObject abb;

    public GameObject aaaa;
    public GameObject aaab;
    public GameObject aaba;
    public GameObject aabb;
    public GameObject abaa;
    public GameObject abab;
    public GameObject abba;
    public GameObject abbb;

    public GameObject aaaaa;
    public GameObject aaaab;
    public GameObject aaaba;
    public GameObject aaabb;
    public GameObject aabaa;
    public GameObject aabab;
    public GameObject aabba;
    public GameObject aabbb;
    public GameObject abaaa;
    public GameObject abaab;
    public GameObject ababa;
    public GameObject ababb;
    public GameObject abbaa;
    public GameObject abbab;
    public GameObject abbba;
    public GameObject abbbb;

    /// <summary>
    /// Choice objects exist only for strings of length 1 to 4, so a five-letter plant has no
    /// further choice to open.
    /// </summary>
    public GameObject Choosea;
    public GameObject Chooseaa;
    public GameObject Chooseab;
    public GameObject Chooseaaa;
    public GameObject Chooseaab;
    public GameObject Chooseaba;
    public GameObject Chooseabb;
    public GameObject Chooseaaaa;
    public GameObject Chooseaaab;
    public GameObject Chooseaaba;
    public GameObject Chooseaabb;
    public GameObject Chooseabaa;
    public GameObject Chooseabab;
    public GameObject Chooseabba;
    public GameObject Chooseabbb;
    /// <summary>
    /// Animator that receives the "StartChoose" trigger whenever a choice is opened.
    /// </summary>
    public Animator GamePlay;

    public GameObject ChooseEvolution;

    /// <summary>
    /// Opens the choice matching the current plant string, then redraws the plants. A string with
    /// no matching Choose field, such as any five-letter one, opens no object but still fires the
    /// trigger.
    /// </summary>
    public void FixError()
    {
        if (PlayerPrefs.GetString("CurrentPlant") == "a") { Choosea.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aa") { Chooseaa.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "ab") { Chooseab.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aaa") { Chooseaaa.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aab") { Chooseaab.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aba") { Chooseaba.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "abb") { Chooseabb.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aaaa") { Chooseaaaa.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aaab") { Chooseaaab.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aaba") { Chooseaaba.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "aabb") { Chooseaabb.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "abaa") { Chooseabaa.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "abab") { Chooseabab.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "abba") { Chooseabba.SetActive(true); }
        if (PlayerPrefs.GetString("CurrentPlant") == "abbb") { Chooseabbb.SetActive(true); }
            GamePlay.SetTrigger("StartChoose");
            SetPlants();
    }

    /// <summary>
    /// Checks that the stored plant string's length fits the progress band: 2 for 211 to 600, 3 for
    /// 601 to 1080, 4 for 1081 to 1650 and 5 above 1650. Progress of 210 or less is not checked.
    /// For example, progress 700 with "ab" (length 2) falls in the second band and calls FixError,
    /// which opens Chooseab.
    /// </summary>
    public void CheckError()
    {
        Debug.Log("Start Check");
        if (PlayerPrefs.HasKey("Progress")) { progress = PlayerPrefs.GetInt("Progress");
            
        }
        else { progress = 0; PlayerPrefs.SetInt("Progress", 0); }

        // A missing plant key is seeded with "a" and that object is shown, the same default
        // SetPlants applies.
        if (!PlayerPrefs.HasKey("CurrentPlant")) {PlayerPrefs.SetString("CurrentPlant", "a"); a.SetActive(true);
        }
        string NameOfPlant = PlayerPrefs.GetString("CurrentPlant");
        Debug.Log(NameOfPlant.Length);
        // The band edges 210, 600, 1080 and 1650 are the same thresholds at which the level
        // reaches 3, 6, 9 and 12.
        if (progress > 210 && progress <= 600 && NameOfPlant.Length != 2) { Debug.Log("Detected error"); FixError(); }
        if (progress > 600 && progress <= 1080 && NameOfPlant.Length != 3) { FixError(); }
        if (progress > 1080 && progress <= 1650 && NameOfPlant.Length != 4) { FixError(); }
        if (progress > 1650 && NameOfPlant.Length != 5) { FixError(); }
    }

    /// <summary>
    /// Computes startlevel from saved progress before the first OneSecond tick, so levels already
    /// reached at load do not reopen a choice; only later rises do.
    /// </summary>
    void Start ()
    {
        if (PlayerPrefs.HasKey("Progress")) { progress = PlayerPrefs.GetInt("Progress"); }
        else { progress = 0; PlayerPrefs.SetInt("Progress", 0); }
        // Later checks overwrite earlier ones, so the last threshold passed wins: progress 500
        // passes 460 but not 600 and gives level 5. These thresholds repeat in SetPlants and
        // OneSecond, and they must stay equal there, or the shown stage and the level drift apart.
        if (progress >= 0) { startlevel = 1; }
        if (progress > 100) { startlevel = 2; }
        if (progress > 210) { startlevel = 3; }
        if (progress > 330) { startlevel = 4; }
        if (progress > 460) { startlevel = 5; }
        if (progress > 600) { startlevel = 6; }
        if (progress > 750) { startlevel = 7; }
        if (progress > 910) { startlevel = 8; }
        if (progress > 1080) { startlevel = 9; }
        if (progress > 1260) { startlevel = 10; }
        if (progress > 1450) { startlevel = 11; }
        if (progress > 1650) { startlevel = 12; }
        SetPlants();
        // Polls progress once a second, with the first call right away.
        InvokeRepeating("OneSecond", 0, 1);
    }

    /// <summary>
    /// Redraws from progress and the stored plant string. Each threshold block hides all stages and
    /// shows one, so the last block passed wins. Levels 1–2 use Generation1 at scales 1 and 1.4,
    /// and levels 3–5 use Generation2 at 1, 1.3 and 1.6. Levels 6–8 use Generation3 and levels 9–11
    /// use Generation4 with those same three scales, and level 12 uses Generation5 at 1. For
    /// example, progress 800 ends on Generation3 at scale 1.3.
    /// </summary>
    public void SetPlants()
    {
        // With negative progress no block below runs, so all five stages stay hidden.
        Generation1.SetActive(false);
        Generation2.SetActive(false);
        Generation3.SetActive(false);
        Generation4.SetActive(false);
        Generation5.SetActive(false);
        if (progress >= 0) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation1.SetActive(true);
            Generation1.transform.localScale = new Vector3(1, 1, 1); }
        if (progress > 100) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation1.SetActive(true);
            Generation1.transform.localScale = new Vector3(1.4f, 1.4f, 1);
            Debug.Log("ScaleAplied");
        }
        if (progress > 210) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation2.SetActive(true);
            Generation2.transform.localScale = new Vector3(1f, 1f, 1);
        }
        if (progress > 330) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation2.SetActive(true);
            Generation2.transform.localScale = new Vector3(1.3f, 1.3f, 1);
        }
        if (progress > 460) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation2.SetActive(true);
            Generation2.transform.localScale = new Vector3(1.6f,1.6f, 1);
        }
        if (progress > 600) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation3.SetActive(true);
            Generation3.transform.localScale = new Vector3(1, 1, 1);
        }
        if (progress > 750) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation3.SetActive(true);
            Generation3.transform.localScale = new Vector3(1.3f, 1.3f, 1);
        }
        if (progress > 910) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation3.SetActive(true);
            Generation3.transform.localScale = new Vector3(1.6f, 1.6f, 1);
        }
        if (progress > 1080) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation4.SetActive(true);
            Generation4.transform.localScale = new Vector3(1, 1, 1);
        }
        if (progress > 1260) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation4.SetActive(true);
            Generation4.transform.localScale = new Vector3(1.3f, 1.3f, 1);
        }
        if (progress > 1450) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation4.SetActive(true);
            Generation4.transform.localScale = new Vector3(1.6f, 1.6f, 1);
        }

        if (progress > 1650) { Generation1.SetActive(false);
            Generation2.SetActive(false);
            Generation3.SetActive(false);
            Generation4.SetActive(false);
            Generation5.SetActive(false);
            Generation5.SetActive(true);
            Generation5.transform.localScale = new Vector3(1, 1, 1);
        }
        // All plant objects are hidden first so only the match below stays visible; a stored
        // string with no matching field leaves none shown.
        a.SetActive(false);
        aa.SetActive(false);
        ab.SetActive(false);
        aaa.SetActive(false);
        aab.SetActive(false);
        aba.SetActive(false);
        abb.SetActive(false);
        aaaa.SetActive(false);
        aaab.SetActive(false);
        aaba.SetActive(false);
        aabb.SetActive(false);
        abaa.SetActive(false);
        abab.SetActive(false);
        abba.SetActive(false);
        abbb.SetActive(false);
        aaaaa.SetActive(false);
        aaaab.SetActive(false);
        aaaba.SetActive(false);
        aaabb.SetActive(false);
        aabaa.SetActive(false);
        aabab.SetActive(false);
        aabba.SetActive(false);
        aabbb.SetActive(false);
        abaaa.SetActive(false);
        abaab.SetActive(false);
        ababa.SetActive(false);
        ababb.SetActive(false);
        abbaa.SetActive(false);
        abbab.SetActive(false);
        abbba.SetActive(false);
        abbbb.SetActive(false);
        // A missing key is seeded with "a", so the first run shows that plant.
        if (!PlayerPrefs.HasKey("CurrentPlant"))
        {
            PlayerPrefs.SetString("CurrentPlant", "a");
            a.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetString("CurrentPlant") == "a") { a.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aa") { aa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "ab") { ab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaa") { aaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aab") { aab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aba") { aba.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abb") { abb.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaaa") { aaaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaab") { aaab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaba") { aaba.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aabb") { aabb.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abaa") { abaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abab") { abab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abba") { abba.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abbb") { abbb.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaaaa") { aaaaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaaab") { aaaab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaaba") { aaaba.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aaabb") { aaabb.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aabaa") { aabaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aabab") { aabab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aabba") { aabba.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "aabbb") { aabbb.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abaaa") { abaaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abaab") { abaab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "ababa") { ababa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "ababb") { ababb.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abbaa") { abbaa.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abbab") { abbab.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abbba") { abbba.SetActive(true); }
            if (PlayerPrefs.GetString("CurrentPlant") == "abbbb") { abbbb.SetActive(true); }
        }
    }

    /// <summary>
    /// Stores the given string as the current plant and redraws at once. The string must equal one
    /// of the plant field names for any plant to show.
    /// </summary>
    public void SetEvolution(string plant)
    {
        PlayerPrefs.SetString("CurrentPlant", plant);
        SetPlants();
    }

    /// <summary>
    /// Re-reads "Progress" from PlayerPrefs on each tick, so a change written to that key elsewhere
    /// is seen within a second. Nothing happens unless the level has risen above startlevel, so a
    /// drop in progress is ignored.
    /// </summary>
    void OneSecond()
    {
        progress = PlayerPrefs.GetInt("Progress");
        if (progress >= 0) { currentlevel = 1; }
        if (progress > 100) { currentlevel = 2; }
        if (progress > 210) { currentlevel = 3; }
        if (progress > 330) { currentlevel = 4; }
        if (progress > 460) { currentlevel = 5; }
        if (progress > 600) { currentlevel = 6; }
        if (progress > 750) { currentlevel = 7; }
        if (progress > 910) { currentlevel = 8; }
        if (progress > 1080) { currentlevel = 9; }
        if (progress > 1260) { currentlevel = 10; }
        if (progress > 1450) { currentlevel = 11; }
        if (progress > 1650) { currentlevel = 12; }
        if (currentlevel > startlevel)
        {
            startlevel = currentlevel;
            SetPlants();
            // Levels 3, 6, 9 and 12 are the first levels shown with Generation2 to Generation5,
            // and reaching one opens the choice for the current plant string. For example,
            // progress moving from 205 to 215 raises the level from 2 to 3 and, with plant "a",
            // opens Choosea.
            if (currentlevel == 3 || currentlevel == 6 || currentlevel == 9 || currentlevel == 12)
            {
                if (PlayerPrefs.GetString("CurrentPlant") == "a") { Choosea.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aa") { Chooseaa.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "ab") { Chooseab.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aaa") { Chooseaaa.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aab") { Chooseaab.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aba") { Chooseaba.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "abb") { Chooseabb.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aaaa") { Chooseaaaa.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aaab") { Chooseaaab.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aaba") { Chooseaaba.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "aabb") { Chooseaabb.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "abaa") { Chooseabaa.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "abab") { Chooseabab.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "abba") { Chooseabba.SetActive(true); }
                if (PlayerPrefs.GetString("CurrentPlant") == "abbb") { Chooseabbb.SetActive(true); }
                GamePlay.SetTrigger("StartChoose");
            }
            SetPlants();
        }
    }

}
