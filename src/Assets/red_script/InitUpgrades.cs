/*
 * Shows the saved level of five plantation upgrades, each of which has three level objects. On
 * Start, and whenever Init is called again, every level object is hidden first. Then, for each
 * category, only the object matching the integer saved in PlayerPrefs is shown, so at most one
 * level per category is visible.
 */
using UnityEngine;

public class InitUpgrades : MonoBehaviour
{
    //улучшения плантаций
    public GameObject water1, water2, water3;
    public GameObject udobr1, udobr2, udobr3;
    public GameObject room1, room2, room3;
    public GameObject lamp1, lamp2, lamp3;
    public GameObject gorshok1, gorshok2, gorshok3;
    void Start()
    {
       
        Init();
    }
    public void Init()
    {
        // Hiding everything first lets Init be re-run after a level changes without leaving the
        // previous level's object visible.
        water1.SetActive(false);
        water2.SetActive(false);
        water3.SetActive(false);
        udobr1.SetActive(false);
        udobr2.SetActive(false);
        udobr3.SetActive(false);
        room1.SetActive(false);
        room2.SetActive(false);
        room3.SetActive(false);
        lamp1.SetActive(false);
        lamp2.SetActive(false);
        lamp3.SetActive(false);
        gorshok1.SetActive(false);
        gorshok2.SetActive(false);
        gorshok3.SetActive(false);
        //внедрение
        if (PlayerPrefs.GetInt("water") == 1) { water1.SetActive(true); }
        if (PlayerPrefs.GetInt("water") == 2) { water2.SetActive(true); }
        if (PlayerPrefs.GetInt("water") == 3) { water3.SetActive(true); }
        if (PlayerPrefs.GetInt("udobr") == 1) { udobr1.SetActive(true); }
        if (PlayerPrefs.GetInt("udobr") == 2) { udobr2.SetActive(true); }
        if (PlayerPrefs.GetInt("udobr") == 3) { udobr3.SetActive(true); }
        if (PlayerPrefs.GetInt("lamp") == 1) { lamp1.SetActive(true); }
        if (PlayerPrefs.GetInt("lamp") == 2) { lamp2.SetActive(true); }
        if (PlayerPrefs.GetInt("lamp") == 3) { lamp3.SetActive(true); }
        if (PlayerPrefs.GetInt("room") == 1) { room1.SetActive(true); }
        if (PlayerPrefs.GetInt("room") == 2) { room2.SetActive(true); }
        if (PlayerPrefs.GetInt("room") == 3) { room3.SetActive(true); }
        if (PlayerPrefs.GetInt("gorshok") == 1) { gorshok1.SetActive(true); }
        if (PlayerPrefs.GetInt("gorshok") == 2) { gorshok2.SetActive(true); }
        if (PlayerPrefs.GetInt("gorshok") == 3) { gorshok3.SetActive(true); }

    }
}
