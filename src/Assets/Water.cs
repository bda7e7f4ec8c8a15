/*
 * Each enable adds progress and money scaled by the stored water level, then hides Block; at level
 * 2 that is 16 progress and 14 money.
 */
using UnityEngine;

public class Water : MonoBehaviour {

    public GameObject Camera;
    public GameObject Block;

    private void OnEnable()
    {
        Camera.GetComponent<MainScript>().finalprogress += 8 * PlayerPrefs.GetInt("water");
        Camera.GetComponent<MainScript>().finalmoney += 7 * PlayerPrefs.GetInt("water");
        Block.SetActive(false);
    }
}
