/*
 * Shows an ad only when the saved preference Ads is 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
    public void ShowAds()
    {
        if (PlayerPrefs.GetInt("Ads") == 1)
        {
            Advertisement.Show();
        }
    }
}
