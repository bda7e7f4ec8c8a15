/*
 * A MonoBehaviour whose Start and Update hooks are both empty.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    void Start () {
		
	}

    void Update () {
		
	}
}
