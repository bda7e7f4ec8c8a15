/*
 * Runs an upgrade shop for five items (water, udobr, lamp, room and gorshok), each with a tier
 * from 1 to 3 saved in PlayerPrefs under that name. Start seeds any missing tier at 1. Purchase is
 * wired to UI with an item string such as "lamp3": it checks the stored balance, raises the tier,
 * deducts the price and then calls Init. Init closes all ten buy panels, disables buttons for
 * tiers already owned and refreshes InitUpgrades on the Camera object. Purchase also lowers
 * MainScript.finalmoney by the amount spent so MainScript's count-up does not restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitMarket : MonoBehaviour
{
    /// <summary>
    /// Prices of tiers 2 and 3 for each item, set in the Inspector and subtracted from the stored
    /// Money when that tier is bought.
    /// </summary>
    public int water2;
    public int water3;
    public int udobr2;
    public int udobr3;
    public int lamp2;
    public int lamp3;
    public int room2;
    public int room3;
    public int gorshok2;
    public int gorshok3;
    public GameObject buypanel1, buypanel2, buypanel3, buypanel4, buypanel5, buypanel6, buypanel7, buypanel8, buypanel9, buypanel10;
    public Button water2button, water3button, udobr2button, udobr3button, lamp2button, lamp3button, room2button, room3button, gorshok2button, gorshok3button;

    /// <summary>
    /// Object that must carry both a MainScript and an InitUpgrades component; Purchase and Init
    /// fetch them with GetComponent on every call.
    /// </summary>
    public GameObject Camera;
    

    public void Start()
    {
        // Tier 1 is the default level. MainScript's GrowSpeed reads room, lamp and gorshok, so
        // with all three at 1 it shows 1*1*1/(1+1+1)*3 = 1.
        if (!PlayerPrefs.HasKey("water")) { PlayerPrefs.SetInt("water", 1); }
        if (!PlayerPrefs.HasKey("udobr")) { PlayerPrefs.SetInt("udobr", 1); }
        if (!PlayerPrefs.HasKey("lamp")) { PlayerPrefs.SetInt("lamp", 1); }
        if (!PlayerPrefs.HasKey("room")) { PlayerPrefs.SetInt("room", 1); }
        if (!PlayerPrefs.HasKey("gorshok")) { PlayerPrefs.SetInt("gorshok", 1); }
    }
    public void Purchase(string item)
    {
        // Balance before any purchase, kept so the amount spent can be measured after the branches
        // run.
        int money = PlayerPrefs.GetInt("Money");
        // Stored Money carries a 110000 offset, so this compares the shown balance with the price
        // and needs it strictly larger. With stored 110500 and water2 400, 500 > 400, so the tier
        // becomes 2 and Money becomes 110100. Only the branch whose string equals item can run; an
        // unknown item changes nothing.
        if (item == "water2" && PlayerPrefs.GetInt("Money") - 110000>water2) { PlayerPrefs.SetInt("water", 2); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - water2); Init(); Debug.Log("water2"); }
        if (item == "water3" && PlayerPrefs.GetInt("Money") - 110000 > water3) { PlayerPrefs.SetInt("water", 3); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - water3); Init(); Debug.Log("water3"); }
        if (item == "udobr2" && PlayerPrefs.GetInt("Money") - 110000 > udobr2) { PlayerPrefs.SetInt("udobr", 2); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - udobr2); Init(); Debug.Log("udobr2"); }
        if (item == "udobr3" && PlayerPrefs.GetInt("Money") - 110000 > udobr3) { PlayerPrefs.SetInt("udobr", 3); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - udobr3); Init(); Debug.Log("udobr3"); }
        if (item == "lamp2" && PlayerPrefs.GetInt("Money") - 110000 > lamp2) { PlayerPrefs.SetInt("lamp", 2); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - lamp2); Init(); Debug.Log("lamp2"); }
        if (item == "lamp3" && PlayerPrefs.GetInt("Money") - 110000 > lamp3) { PlayerPrefs.SetInt("lamp", 3); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - lamp3); Init(); Debug.Log("lamp3"); }
        if (item == "room2" && PlayerPrefs.GetInt("Money") - 110000 > room2) { PlayerPrefs.SetInt("room", 2); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - room2); Init(); Debug.Log("room2"); }
        if (item == "room3" && PlayerPrefs.GetInt("Money") - 110000 > room3) { PlayerPrefs.SetInt("room", 3); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - room3); Init(); Debug.Log("room3"); }
        if (item == "gorshok2" && PlayerPrefs.GetInt("Money") - 110000 > gorshok2) { PlayerPrefs.SetInt("gorshok", 2); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - gorshok2); Init(); Debug.Log("gorshok2"); }
        if (item == "gorshok3" && PlayerPrefs.GetInt("Money") - 110000 > gorshok3) { PlayerPrefs.SetInt("gorshok", 3); PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - gorshok3); Init(); Debug.Log("gorshok3"); }
        // Subtracts the spend (0 when nothing was bought) from MainScript's target balance.
        // Without this, Fast would add one per tick until Money climbed back to the old target.
        Camera.GetComponent<MainScript>().finalmoney -= money - PlayerPrefs.GetInt("Money");
    }
    public void Init()
    {
        // All ten panels close after every purchase or call, whichever one was open.
        buypanel1.SetActive(false);
        buypanel2.SetActive(false);
        buypanel3.SetActive(false);
        buypanel4.SetActive(false);
        buypanel5.SetActive(false);
        buypanel6.SetActive(false);
        buypanel7.SetActive(false);
        buypanel8.SetActive(false);
        buypanel9.SetActive(false);
        buypanel10.SetActive(false);
        // Tier 3 disables both buttons of an item. At tier 1 nothing here re-enables a button, so
        // buttons keep whatever interactable state they already had.
        if (PlayerPrefs.GetInt("water") == 2) { water2button.interactable = false; }
        if (PlayerPrefs.GetInt("water") == 3) { water2button.interactable = false; water3button.interactable = false;}
        if (PlayerPrefs.GetInt("udobr") == 2) { udobr2button.interactable = false; }
        if (PlayerPrefs.GetInt("udobr") == 3) { udobr2button.interactable = false; udobr3button.interactable = false;}
        if (PlayerPrefs.GetInt("lamp") == 2) { lamp2button.interactable = false; }
        if (PlayerPrefs.GetInt("lamp") == 3) { lamp2button.interactable = false; lamp3button.interactable = false;}
        if (PlayerPrefs.GetInt("room") == 2) { room2button.interactable = false; }
        if (PlayerPrefs.GetInt("room") == 3) { room2button.interactable = false; room3button.interactable = false;}
        if (PlayerPrefs.GetInt("gorshok") == 2) { gorshok2button.interactable = false; }
        if (PlayerPrefs.GetInt("gorshok") == 3) { gorshok2button.interactable = false; gorshok3button.interactable = false;}

        // Runs InitUpgrades.Init on the Camera object only after the new tiers have been saved.
        Camera.GetComponent<InitUpgrades>().Init();
    }
}
