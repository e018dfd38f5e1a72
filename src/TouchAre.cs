using UnityEngine;

/// <summary>
/// Only holds scene references for the left and right touch areas; there is no logic here.
/// </summary>
public class TouchAre : MonoBehaviour {
    public GameObject left;
    public GameObject right;
	// Use this for initialization
	void Start () {
	}
}
