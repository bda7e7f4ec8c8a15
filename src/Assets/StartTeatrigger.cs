/*
 * Each time this object is enabled, it sets Naliv on main's PressTea to true.
 */
using UnityEngine;

public class StartTeatrigger : MonoBehaviour {

    public GameObject main;

    private void OnEnable()
    {
        main.GetComponent<PressTea>().Naliv = true;
    }
}
