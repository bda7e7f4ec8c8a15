/*
 * When enabled, adds 13 progress and 9 money per level stored under "udobr" to MainScript, then
 * hides Block.
 */
using UnityEngine;

public class Manure : MonoBehaviour
{
    public GameObject Camera;
    public GameObject Block;
    private void OnEnable()
    {
        Camera.GetComponent<MainScript>().finalprogress += 13 * PlayerPrefs.GetInt("udobr");
        Camera.GetComponent<MainScript>().finalmoney += 9 *PlayerPrefs.GetInt("udobr");
        Block.SetActive(false);
    }

}
