/*
 * Holds the two game-mode numbers and the PlayerPrefs key names shared by MainInfro, CompletSc and
 * other scripts. Each key equals its constant's name, so changing a value leaves existing saved
 * data under the old key.
 */
using UnityEngine;

public class MainValue {
	public const int MODE_RENWU=1;//关卡模式
	public const int MODE_SHENGCUN=2;//无尽模式

	public const string PREGOLD="PREGOLD";
	public const string PRECRY="PRECRY";
	public const string PREDEFEN="PREDEFEN";
	public const string PRESKILLBAN="PRESKILLBAN";
	public const string PREDARGON="PREDARGON";
	public const string PREHPADD="PREHPADD";
	public const string PREATK="PREATK";
	public const string PREDEF="PREDEF";
	public const string PRESPEED="PRESPEED";
	public const string PREBOOM="PREBOOM";
	public const string PREHP="PREHP";
	public const string PREMPADD="PREMPADD";
	public const string PREITEM="PREITEM";
	public const string PREPLAY="PREPLAY";
	public const string HEART_NUMBER="HEART_NUMBER";
	public const string HEART_INFINITE="HEART_INFINITE";
	public const string TIME_HEART="TIME_HEART";
	public const string TIME_SHENGCUN="TIME_SHENGCUN";
	public const string ISFIRST="ISFIRST";
	public const string SHENGCUNLOCK="SHENGCUNLOCK";
	public const string UNLOCKNUM="UNLOCKNUM";
	/// <summary>
	/// For example, stage 12's best star count is saved under CUSTOMSOUR12.
	/// </summary>
	public const string CUSTOMSOUR="CUSTOMSOUR";//+关卡编号
}
