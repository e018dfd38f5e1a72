using UnityEngine;

/// <summary>
/// Places this UI object once at start by screen size, using an 800x480 layout as reference. Hmodel
/// sets x and Vmodel sets y, each on its own, and Nomodel keeps the current value. Paddings shift
/// the object in from the chosen edge, and width and height are reference sizes scaled to the
/// screen.
/// </summary>
public class UiPadding : MonoBehaviour {
	public enum HModel 
	{
		Mid,
		Left,
		Right,
		Nomodel,
		Mid_L
		
	};
	public enum VModel 
	{
		Mid,
		Top,
		Bottom,
		Nomodel,
		Mid_B
	};	

	public HModel Hmodel;
	public VModel Vmodel;
	
	public float LeftPadding=0;
	public float RightPadding=0;
	public float BottmPadding=0;
	public float TopPadding=0;
	public float width=0;
	public float height=0;
	// Use this for initialization
	void Start () {
		// Scale factors against 480 high and 800 wide: 1280x720 gives 1.6 for both, while 1024x768
		// gives rat 1.6 and rat1 1.28.
		float rat=Screen.height/480.0f;
		float rat1=Screen.width/800.0f;
		
		//横 模式
		if(Hmodel==HModel.Mid)//中心
		{
			// Offsets x by half the width left over once the layout is scaled by height: 1280x720
			// leaves 0, and 960x480 leaves (960-800)/2 = 80.
			transform.localPosition=new Vector3((Screen.width-800*rat)/2+(LeftPadding-RightPadding),transform.localPosition.y,transform.localPosition.z);	
		}
		else if(Hmodel==HModel.Left)//靠左
		{
			// Starts at the left screen edge, then adds width scaled by rat1 and the padding:
			// width 50 on a 1600-wide screen gives -800+100+LeftPadding.
			transform.localPosition=new Vector3(-Screen.width/2f+width*rat1+LeftPadding,transform.localPosition.y,transform.localPosition.z);	
		}
		else if(Hmodel==HModel.Right)//靠右
		{
			transform.localPosition=new Vector3(Screen.width/2f-width*rat1-RightPadding,transform.localPosition.y,transform.localPosition.z);	
		}
		else if(Hmodel==HModel.Mid_L)//以原定位为中心位置--
		{
			// Same offset as Mid with its sign flipped.
			transform.localPosition=new Vector3(-(Screen.width-800*rat)/2+(LeftPadding-RightPadding),transform.localPosition.y,transform.localPosition.z);
		}

		
		//纵 模式
		if(Vmodel==VModel.Mid)//中心
		{
			// Centre mode sets y to 0 and ignores both paddings.
			transform.localPosition=new Vector3(transform.localPosition.x,0,transform.localPosition.z);	
		}
		else if(Vmodel==VModel.Top)//靠上
		{
			transform.localPosition=new Vector3(transform.localPosition.x,Screen.height/2f-height*rat-TopPadding,transform.localPosition.z);	
		}
		else if(Vmodel==VModel.Bottom)//靠下
		{
			transform.localPosition=new Vector3(transform.localPosition.x,-Screen.height/2f+height*rat+BottmPadding,transform.localPosition.z);	
		}
		else if(Vmodel==VModel.Mid_B)//以原定位为中心位置--
		{
			// Moves only on screens shorter than 480: at 400 high, y becomes 40, while taller
			// screens keep the current y.
			if(Screen.height<480f)
				transform.localPosition=new Vector3(transform.localPosition.x,(480f-Screen.height)/2f,transform.localPosition.z);
		}
		else
		{
		}
}
	
	// Update is called once per frame
	void Update () {
	
	}

}
