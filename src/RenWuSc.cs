/*
 * Tracks the three per-level goals shown in level mode. Start finds the HUD labels by name, reads
 * the current level's row from the Renwu text resource, and fills in the goal titles and targets;
 * outside level mode it hides itself. FixedUpdate then checks each goal's target against the
 * GameStatic counters through IsNumber and updates the progress labels. It stores the number of
 * goals met in the static isComplet until comp becomes active. The static init resets every
 * counter and runs at each Start.
 */
using UnityEngine;

public class RenWuSc : MonoBehaviour {
	UILabel Infro1;
	UILabel Infro2;
	UILabel Infro3;

	UILabel number1;
	UILabel number2;
	UILabel number3;
	UISprite star1;
	UISprite star2;
	UISprite star3;

	public GameObject comp;
	/// <summary>
	/// Goal titles indexed by goal type 0 to 9, the same numbering the branches of IsNumber use.
	/// </summary>
	string[] infro=new string[]{"使用火龙","获得金币","消灭精英怪","消灭怪兽","获得能量球","完成连击","使用特殊攻击","无伤通关","破坏障碍物","拾取道具"};
	public static int isComplet;
	int[] wich;//记录编号
	string[] RenWu;
	int wich1;
	int wich2;
	int wich3;

	int num1;
	int num2;
	int num3;

	int isHit;//连击记录变量
	// Use this for initialization
	void Start () {
		InitState ();

		if(MainInfro.GameModel==MainValue.MODE_RENWU)
		{
			TextLoad();
			// The resource numbers goal types from 1, so one is subtracted to index infro; columns
			// 0 to 2 hold goal types and columns 3 to 5 their targets.
			wich1=int.Parse(RenWu[0])-1;
			wich2=int.Parse(RenWu[1])-1;
			wich3=int.Parse(RenWu[2])-1;
			
			Infro1.text=infro[wich1];
			Infro2.text=infro[wich2];
			Infro3.text=infro[wich3];
			
			num1=int.Parse(RenWu[3]);
			num2=int.Parse(RenWu[4]);
			num3=int.Parse(RenWu[5]);
		}
		else
		{
			gameObject.SetActive(false);
		}
		// Runs in both modes, so the counters are reset even when this object has just hidden
		// itself.
		init ();
	}

	public static void init()
	{
		GameStatic.R_Dragon=0;
		GameStatic.R_gold=0;
		GameStatic.R_Jy=0;
		GameStatic.R_Ty=0;
		GameStatic.R_Lr=0;
		GameStatic.R_Yz=0;
		GameStatic.R_power=0;
		GameStatic.R_superhit=0;
		// Starts at 1 rather than 0; IsNumber shows the progress text for this goal only while it
		// equals 1.
		GameStatic.R_Nodem=1;
		GameStatic.R_DesZh=0;
		GameStatic.R_addItem=0;
	}

	void FixedUpdate () {

		if(MainInfro.GameModel==MainValue.MODE_RENWU)
		{
			// Once comp is active, isComplet stops updating and keeps its last value.
			if(comp.activeSelf)
			{}
			else
			{
				// Sum of three results that are each 0 or 1, so 0 to 3 goals met. For example,
				// gold 40/50, dragon 2/1 and items 5/5 give 2.
				isComplet=IsNumber(number1,wich1,num1,null)+IsNumber(number2,wich2,num2,null)+IsNumber(number3,wich3,num3,null);
			}
		}
		else
		{

		}
	}

	/// <summary>
	/// Returns 1 when the tally for goal type wich reaches count, else 0, and writes either
	/// tally/count or the success text to label. Type 3 sums three counters. A type outside 0 to 9
	/// leaves tally at 0, so it counts as met only when count is 0 or less.
	/// </summary>
	public int IsNumber(UILabel label,int wich,int count,UISprite sprite)//判断是否积计数 计数器对象  处理对象 计数条件 是否附带上滑动条
	{
		int tally=0;
		if(wich==0)
		{
			tally=GameStatic.R_Dragon;
			if(GameStatic.R_Dragon<count)
				label.text=GameStatic.R_Dragon+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==1)
		{
			tally=GameStatic.R_gold;
			if(GameStatic.R_gold<count)
				label.text=GameStatic.R_gold+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==2)
		{
			tally=GameStatic.R_Jy;
			if(GameStatic.R_Jy<count)
				label.text=GameStatic.R_Jy+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==3)
		{
			tally=GameStatic.R_Ty+GameStatic.R_Lr+GameStatic.R_Yz;
			if(GameStatic.R_Ty+GameStatic.R_Lr+GameStatic.R_Yz<count)
				label.text=GameStatic.R_Ty+GameStatic.R_Lr+GameStatic.R_Yz+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==4)
		{
			tally=GameStatic.R_power;
			if(GameStatic.R_power<count)
				label.text=GameStatic.R_power+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==5)
		{
			// tally takes the best combo seen before this frame's update, so a new high combo counts
			// one frame later.
			tally=isHit;
			if(isHit<MainUi.HitCount)
				isHit=MainUi.HitCount;
			if(isHit<count)
				label.text=MainUi.HitCount+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==6)
		{
			tally=GameStatic.R_superhit;
			if(GameStatic.R_superhit<count)
				label.text=GameStatic.R_superhit+"/"+count;
			else
				label.text="成功";
		}
		else if(wich==7)
		{
			tally=GameStatic.R_Nodem;
			// The no-damage goal shows a fail text unless R_Nodem is exactly 1, yet still scores
			// by tally>=count.
			if(GameStatic.R_Nodem==1)
				label.text=GameStatic.R_Nodem+"/"+count;
			else
				label.text="失败";			
		}
		else if(wich==8)
		{
			tally=GameStatic.R_DesZh;
			if(GameStatic.R_DesZh<count)
				label.text=GameStatic.R_DesZh+"/"+count;
			else
				label.text="成功";			
		}
		else if(wich==9)
		{
			tally=GameStatic.R_addItem;
			if(GameStatic.R_addItem<count)
				label.text=GameStatic.R_addItem+"/"+count;
			else
				label.text="成功";
		}
		
		if(sprite)
		{
			// Runs only when a sprite is passed; FixedUpdate passes null. For example, tally 3
			// with count 4 fills 0.75.
			sprite.fillAmount=tally*1.0f/count;
		}
		
		if(tally>=count)
			return 1;
		else
			return 0;
	}
	
	void InitState()
	{	
		Infro1=GameObject.Find("Title_Renwu_Infro1").GetComponent<UILabel>();
		Infro2=GameObject.Find("Title_Renwu_Infro2").GetComponent<UILabel>();
		Infro3=GameObject.Find("Title_Renwu_Infro3").GetComponent<UILabel>();
		
		number1=GameObject.Find("Title_Renwu_Num1").GetComponent<UILabel>();
		number2=GameObject.Find("Title_Renwu_Num2").GetComponent<UILabel>();
		number3=GameObject.Find("Title_Renwu_Num3").GetComponent<UILabel>();
		
		star1=GameObject.Find("Title_Renwu_Star1").GetComponent<UISprite>();
		star2=GameObject.Find("Title_Renwu_Star2").GetComponent<UISprite>();
		star3=GameObject.Find("Title_Renwu_Star3").GetComponent<UISprite>();
	}
	
	void TextLoad()
	{
		TextAsset binAsset = Resources.Load("Renwu", typeof(TextAsset)) as TextAsset;
		// Splits on carriage return only. With CRLF line ends, each later line starts with a line
		// feed, which int.Parse accepts as leading white space.
		string[] lineArray =binAsset.text.Split("\r"[0]);
		string[][] Rol=new string[lineArray.Length][];
		for (int i = 0; i < lineArray.Length; i++)
		{
			Rol[i] = lineArray[i].Split(","[0]);
			Debug.Log(""+Rol[i]);
		}
		// MainInfro.Custom indexes rows directly, so 0 is the first line; an index past the last
		// row throws.
		RenWu = Rol[MainInfro.Custom];
	}
}
