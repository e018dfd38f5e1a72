using UnityEngine;

/// <summary>
/// Moves this tile forward by two widths once the camera passes it by one width, so two tiles of
/// the given width take turns covering the view.
/// </summary>
public class UpBackGround_Sc : MonoBehaviour {

	public float width;
	private GameObject cam;
	private float whe;
	// Use this for initialization
	void Start () {
		cam = GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		whe = cam.transform.position.x-gameObject.transform.position.x;
		if(whe>=width){
			transform.position = new Vector3(transform.position.x+(width*2),transform.position.y,transform.position.z);
		}
	}
}
