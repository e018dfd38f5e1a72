// Stand-in for the China Mobile billing SDK. It answers every purchase at once as not paid
// (code + "|0"); only a test's own call may set paid. The exit dialog is answered yes.
using UnityEngine;

public class CmBillingAndroid
{
	public static CmBillingAndroid Instance = new CmBillingAndroid();

	public bool paid = false;

	public void InitializeApp()
	{
		Debug.Log("CmBillingAndroid.InitializeApp");
	}

	public bool IsMusicEnabled()
	{
		return true;
	}

	public void ExitWithUI()
	{
		Application.Quit();
	}

	public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string cpparam, string objectName, string methodName)
	{
		Debug.Log("CmBillingAndroid.DoBilling " + billingIndex);
		GameObject.Find(objectName).SendMessage(methodName, billingIndex + (paid ? "|1" : "|0"));
	}
}
