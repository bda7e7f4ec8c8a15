/*
 * Shows a loading screen with one randomly chosen picture, waits about five seconds, then switches
 * to gameplay and either opens a bonus or runs a plant check. Start sets up two repeating calls:
 * TimerPlus counts seconds only while TimerStarted is true, and CheckTimer polls every 0.3
 * seconds. StartTimer must be called to begin a load, and CheckTimer stops the count once it
 * fires. The time elapsed since MainScript.BonusStart is written to the Hours and Minutes texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public int Timer;

    public bool TimerStarted;

    public GameObject LoadingScreen;
    public GameObject GamePlay;
    public Text Hours;
    public Text Minutes;
    public GameObject Camera;
    private int randomv;
    //спрайты картинок

    public GameObject t1;
    public GameObject t2;
    public GameObject t3;
    public GameObject t4;
    public GameObject t5;
    public GameObject t6;
    public GameObject t7;
    public GameObject t8;
    public GameObject t9;
    public GameObject t10;
    public GameObject t11;
    public GameObject t12;
    public GameObject t13;
    private int finalhours;




    private void Start()
    {
        InvokeRepeating("TimerPlus", 0, 1);
        InvokeRepeating("CheckTimer", 0, 0.3f);
    }
    public void StartTimer()
    {
        //обнудление фоток и рандомайзер

        t1.SetActive(false);
        t2.SetActive(false);
        t3.SetActive(false);
        t4.SetActive(false);
        t5.SetActive(false);
        t6.SetActive(false);
        t7.SetActive(false);
        t8.SetActive(false);
        t9.SetActive(false);
        t10.SetActive(false);
        t11.SetActive(false);
        t12.SetActive(false);
        t13.SetActive(false);
        // With int arguments the upper bound is excluded, so randomv is 1 to 13, one value per
        // picture; all pictures were hidden above, so exactly one ends up showing.
        randomv = UnityEngine.Random.Range(1, 14);
        if (randomv == 1)
        {
            t1.SetActive(true);
        }
        else if (randomv == 2)
        {
            t2.SetActive(true);
        }
        else if (randomv == 3)
        {
            t3.SetActive(true);
        }
        else if (randomv == 4)
        {
            t4.SetActive(true);
        }
        if (randomv == 5)
        {
            t5.SetActive(true);
        }
        if (randomv == 6)
        {
            t6.SetActive(true);
        }
        if (randomv == 7)
        {
            t7.SetActive(true);
        }
        if (randomv == 8)
        {
            t8.SetActive(true);
        }
        if (randomv == 9)
        {
            t9.SetActive(true);
        }
        if (randomv == 10)
        {
            t10.SetActive(true);
        }
        if (randomv == 11)
        {
            t11.SetActive(true);
        }
        if (randomv == 12)
        {
            t12.SetActive(true);
        }
        if (randomv == 13)
        {
            t13.SetActive(true);
        }
        TimerStarted = true;
        Timer = 0;
    }
    void TimerPlus()
    {
        if (TimerStarted == true) { Timer += 1; }
    }
    void CheckTimer()
    {
        // Timer passes 4 after five one-second ticks; TimerStarted and Timer are reset at the end
        // of this branch so it does not fire again until the next StartTimer.
        if (Timer > 4)
        {
            LoadingScreen.SetActive(false);
            GamePlay.SetActive(true);
            Camera.GetComponent<MainScript>().SetBonusTime();
            // The check reads the Hours and Minutes components of the elapsed TimeSpan, so 0 h 2
            // min opens the bonus, while 0 h 1 min runs CheckError instead.
            if (PlayerPrefs.HasKey("Bonusyear") && ((System.DateTime.Now - Camera.GetComponent<MainScript>().BonusStart).Hours > 0 ||(System.DateTime.Now - Camera.GetComponent<MainScript>().BonusStart).Minutes > 1))
            {
                GamePlay.GetComponent<Animator>().SetTrigger("OpenBonus");
                Debug.Log("ебучий выззов бонуса сработал, ебать его");
            }
            else
            {
                Camera.GetComponent<UpdatePlant>().CheckError();
            }
            TimerStarted = false;
            Timer = 0;
            // Total whole hours is Days times 24 plus the Hours component, e.g. 1 day 3 h gives
            // 27.
            finalhours = (System.DateTime.Now - Camera.GetComponent<MainScript>().BonusStart).Hours + (System.DateTime.Now - Camera.GetComponent<MainScript>().BonusStart).Days * 24;
            // The display is capped: anything over 10 hours shows 10 and 0, while 5 h 20 min shows
            // 5 and 20.
            if (finalhours>10) {Hours.text = "10"; Minutes.text = "0";}
            else { Hours.text = finalhours.ToString(); Minutes.text = (System.DateTime.Now - Camera.GetComponent<MainScript>().BonusStart).Minutes.ToString(); }
            
        }
    }
}
