/*
 * Credits fixed amounts of money to the MainScript on Camera, opens external web pages, and counts
 * launches in PlayerPrefs to decide which prompts to show. Each time Start runs, it raises the
 * stored Number counter and shows RateB, Group and Friend once the count passes 3, 5 and 7, unless
 * that prompt's flag is 1. SetRate, SetGroup and SetFriend store those flags, which keeps the
 * prompts hidden on later runs.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Rate : MonoBehaviour
{

    public GameObject Camera;
    public GameObject Friend;
    public GameObject Group;
    public GameObject RateB;

    public void Buy1()

    {
        Debug.Log("Buy1 sucessfull!");
        Camera.GetComponent<MainScript>().finalmoney += 50;
        Debug.Log("Buy1 sucessfull!");
    }

    /// <summary>
    /// The product argument is not read; the credit is the same 50 that Buy1 gives.
    /// </summary>
    public void BuyComplete1(Product leafs1)
    {
        Camera.GetComponent<MainScript>().finalmoney += 50;
        Debug.Log("Buy1 sucessfull!");
    }

    public void Buy2()
    {
        Debug.Log("Buy2 sucessfull!");
        Camera.GetComponent<MainScript>().finalmoney += 200;
    }

    public void Buy3()
    {
        Debug.Log("Buy2 sucessfull!");
        Camera.GetComponent<MainScript>().finalmoney += 1000;
    }

    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.MyLittlePlant");
    }

    public void FB()
    {
        Application.OpenURL("https://www.facebook.com/groups/examplegroup/");
    }
    public void VK()
    {
        Application.OpenURL("https://vk.com/examplegroup");
    }

    void Start()
    {
        // Seeds the counter at 0, so the first run stores 1.
        if (!PlayerPrefs.HasKey("Number"))
        {
            PlayerPrefs.SetInt("Number",0);
        }
        PlayerPrefs.SetInt("Number", PlayerPrefs.GetInt("Number") + 1);
        // On the fourth run the count is 4, so RateB shows unless Rate is 1, while Group waits
        // until the count reaches 6.
        if (PlayerPrefs.GetInt("Number") > 3 && PlayerPrefs.GetInt("Rate") != 1)
        {

            RateB.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Number") > 5 && PlayerPrefs.GetInt("Group") != 1)
        {
            Group.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Number") > 7 && PlayerPrefs.GetInt("Friend") != 1)
        {
            Friend.SetActive(true);
        }
    }

    public void SetFriend()
    {
        PlayerPrefs.SetInt("Friend", 1);
    }

    public void SetGroup()
    {
        PlayerPrefs.SetInt("Group", 1);
    }

    public void SetRate()
    {
        PlayerPrefs.SetInt("Rate", 1);
    }

}
