/*
 * Puts the scene into its welcome state on Start: the welcome panel and start button are shown,
 * the loading and gameplay panels are hidden, and the button's Start animation trigger fires.
 */
using UnityEngine;

public class StartScript : MonoBehaviour
{

    public GameObject WelcomePanel;
    public GameObject LoadingPanel;
    public GameObject GamePlayPanel;
    public GameObject StartButton;
    public GameObject Cameraa;

    void Start()
    {
        WelcomePanel.SetActive(true);
        LoadingPanel.SetActive(false);
        GamePlayPanel.SetActive(false);
        StartButton.SetActive(true);
        StartButton.GetComponent<Animator>().SetTrigger("Start");
        // Sets each stored level to 1 only when its key is absent, so saved values are kept.
        if (!PlayerPrefs.HasKey("water")) { PlayerPrefs.SetInt("water", 1); }
        if (!PlayerPrefs.HasKey("udobr")) { PlayerPrefs.SetInt("udobr", 1); }
        if (!PlayerPrefs.HasKey("lamp")) { PlayerPrefs.SetInt("lamp", 1); }
        if (!PlayerPrefs.HasKey("room")) { PlayerPrefs.SetInt("room", 1); }
        if (!PlayerPrefs.HasKey("gorshok")) { PlayerPrefs.SetInt("gorshok", 1); }


    }
}
