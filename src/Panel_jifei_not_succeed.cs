/*
 * Failure notice panel that destroys its own GameObject three seconds after starting.
 */
using UnityEngine;
public class Panel_jifei_not_succeed : MonoBehaviour {
	void Start () {
	
		Destroy(gameObject,3.0f);


	
	}
	void Update () {
	
	}
}
