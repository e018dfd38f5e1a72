using UnityEngine;


/// <summary>
/// At start, widens each camera object's x scale by the screen aspect divided by the design aspect
/// Owidth/Oheight. For example, 1280x720 against 800x480 gives 1.778/1.667, about 1.067.
/// </summary>
public class ScreenUiFix : MonoBehaviour {
    public GameObject[] cam;//摄像机集合
	float screenWidth;
	float screenHight;
	public float Owidth;
	public float Oheight;
	// Use this for initialization
	void Start () {
		screenHight=Screen.height;
		screenWidth=Screen.width;
		float screenAspect=screenWidth/screenHight;
		float designAspect=Owidth/Oheight;
		float scale=screenAspect/designAspect;
		for(int i=0;i<cam.Length;i++)
		{
			cam[i].transform.localScale=new Vector3(cam[i].transform.localScale.x*scale,cam[i].transform.localScale.y,cam[i].transform.localScale.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
