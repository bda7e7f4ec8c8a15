/*
 * Runs a cup-filling minigame. Each cup gets a random size, and while the pointer is held and
 * pouring is allowed, the tea amount grows every 0.05 s. Fast redraws the fill on each tick. Once
 * the tea exceeds the cup's capacity, Fast scores the cup through Itogi once and counts a mistake.
 * Three mistakes end the round, pay Money into MainScript and hide the game. Itogi raises
 * SavedSpeed on fair fills and adds money on good ones, and GenerateCup carries that speed into
 * the next cup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PressTea : MonoBehaviour {

    public float Speed;
    public float x;
    public float y;
    public GameObject CupBase;
    public GameObject CupIner;
    public GameObject CupTea;
    public GameObject Scope;
    public GameObject Jet;
    public float TeaAmount;
    public float CupAmount;
    public bool Naliv;
    public GameObject main;
    bool ispressedUp;
    public GameObject TeaSound;
    bool once;
    public GameObject but;
    public GameObject SuperMain;
    public GameObject BigAnimator;
    bool DisableIsOk = true;
    bool ItogiOnce = true;
    public GameObject Cross1;
    public GameObject Cross2;
    public GameObject Cross3;
    public int Money;
    public int Record;
    public Text MoneyText;
    public Text RecordText;
    public float SavedSpeed = 0.01f;
    public int Mistake;

    void OnEnable()
    {
        SavedSpeed = 0.01f;
        once = false;
         Naliv = false;
        GenerateCup();
        // Both loops tick every 0.05 s: MyUpdateUp adds tea and Fast reacts to the new amount.
        InvokeRepeating("Fast", 0f, 0.05f);
        InvokeRepeating("MyUpdateUp", 0, 0.05f);
        TeaAmount = 0.0f;
        Speed = 0.01f;
        Money = 0;
        MoneyText.text = 0 + "";
        // GetInt yields 0 when no record has been saved yet, so the first round shows 0.
        RecordText.text = PlayerPrefs.GetInt("TeaRecord") + "";
        Mistake = 0;
    }

    public void GenerateCup()
    {
        TeaAmount = 0.0f;
        // x lies in [0.29, 1.39) and y lies in [0.45, 1.75).
        x = 0.29f + Random.value * 1.1f;
        y = 0.45f + Random.value * 1.3f;
        //CupBase;
        CupBase.transform.localScale = new Vector3(x, y, 1);
        //CupIner;
        CupIner.transform.localScale = new Vector3(x, y, 1);
        CupIner.transform.localPosition = new Vector3(0, y * 100, 0);
        //CupTea;
        CupTea.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
        CupTea.transform.localScale = new Vector3(x, y, 1);
        CupTea.transform.localPosition = new Vector3(0, y * 100, 0);
        // The pivot ends at the bottom edge with zero height, so the fill grows upward from the
        // cup's base as Fast raises its Y scale.
        CupTea.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
        CupTea.transform.localScale = new Vector3(x, 0f, 1f);
        // Capacity is width times height. A 1 by 1 cup holds 1.0, which at the starting 0.01 per
        // tick fills in 100 ticks, about 5 s.
        CupAmount = x * y;
        CupTea.transform.localPosition = new Vector3(0, y * 20, 0);
        //Scope;
        Scope.transform.localScale = new Vector3(0.8f, y, 1f);
        Scope.transform.localPosition = new Vector3(71f, y * 100, 0f);
        //Jet;
        Jet.GetComponent<RectTransform>().sizeDelta = new Vector2(6f, 330.1f - y * 20f);
        ItogiOnce = true;
        // Restores the pour speed, which Fast sets to zero on overflow, to the value Itogi has
        // been raising.
        Speed = SavedSpeed;
}
    

    public void NalivFalse()
    {
        Naliv = false;
    }

    void MyUpdateUp()
    {
        if (ispressedUp&&Naliv)
        {
            TeaSound.SetActive(true);
            // Pouring needs both the held pointer and Naliv, and either one being false stops the
            // tea and its sound on the next tick.
            TeaAmount += Speed ;
        }
        else
        {
            TeaSound.SetActive(false);
        }
    }

    public void OnPointerDownUp()
    {
        ispressedUp = true;
        TeaSound.SetActive(true);
    }

    public void OnPointerUpUp()
    {
        ispressedUp = false;
    }

    public void SetDisableIsOk()
    {
        DisableIsOk = true;
    }

    void Fast()
    {
        // Fill height is the tea's share of capacity times the cup height. For example, half the
        // capacity on a cup with y = 1.2 gives a Y scale of 0.6.
        CupTea.transform.localScale = new Vector3(x, TeaAmount / CupAmount * y, 1f);
        if (TeaAmount > CupAmount)
        {
            Debug.Log("Tea>Cup Start");
            DisableIsOk = false;
            Speed = 0;
            // ItogiOnce makes each cup scored and counted as a mistake only once, and GenerateCup
            // rearms it for the next cup.
            if (ItogiOnce)
            {
                Itogi();
                Mistake++;
            }
            Debug.Log("Ready to release button");
        }
        if (Mistake == 0)
        {
           Cross1.SetActive(false);
           Cross2.SetActive(false);
           Cross3.SetActive(false);

        }
        if (Mistake == 1)
        {
            Cross1.SetActive(true);
            Cross2.SetActive(false);
            Cross3.SetActive(false);
        }
        if (Mistake == 2)
        {
            Cross1.SetActive(true);
            Cross2.SetActive(true);
            Cross3.SetActive(false);
        }
        if (Mistake == 3)
        {
            Cross1.SetActive(true);
            Cross2.SetActive(true);
            Cross3.SetActive(true);
        }
        // once stops the ads, animation and payout from repeating on later ticks, and OnEnable
        // clears it for the next round.
        if (Mistake == 3&&!once)
        {
            TeaSound.SetActive(false);
            SuperMain.GetComponent<Ads>().ShowAds();
            BigAnimator.GetComponent<Animator>().SetTrigger("TeaMoney");
            SuperMain.GetComponent<MainScript>().finalmoney += Money;
            SuperMain.GetComponent<MainScript>().finalprogress += Money;
            main.SetActive(false);
            once = true;
        }
    }

    public void Itogi()
    {
        ItogiOnce = false;
        // When called from Fast the ratio is above 1, so this first branch cannot match there and
        // the second one does. Speed grows by 20% per scored cup: 0.01 becomes 0.012, then 0.0144.
        if (TeaAmount / CupAmount > 0.7 && TeaAmount < CupAmount)
        {
            SavedSpeed = SavedSpeed*1.2f;
            Money = Money + 1;
        }
        else
        if (TeaAmount / CupAmount > 0.3)
        {
            SavedSpeed = SavedSpeed * 1.2f;
        }
        else
        {
               Death();
        }
        MoneyText.text = Money + "";
        // The best Money is kept in PlayerPrefs under "TeaRecord" and is only ever raised here.
        if(PlayerPrefs.GetInt("TeaRecord") < Money)
        {
            PlayerPrefs.SetInt("TeaRecord", Money);
        }
    }
    public void Death()
    {
        Mistake++;
        NalivFalse();
    }

}
