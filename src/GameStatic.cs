using UnityEngine;

/// <summary>
/// The task counters of the current run, read by RenWuSc and reset by RenWuSc.init().
/// </summary>
public class GameStatic {
	public static int R_Dragon;//使用火龙
	public static int R_gold;//获得金币
	public static int R_Jy;//消灭精英怪
	public static int R_Ty;
	public static int R_Lr;
	public static int R_Yz;
	public static int R_power;//获得能量球
	public static int R_superhit;//使用特殊攻击
	public static int R_Nodem=1;//无伤,1为未受伤
	public static int R_DesZh;//破坏障碍物
	public static int R_addItem;//拾取道具
}
