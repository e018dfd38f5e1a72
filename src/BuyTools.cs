/*
 * Lazily created singleton that passes billing calls from Unity to Java on Android, through the
 * UnityPlayer class and its current activity. Two calls run a static method of a fixed Java class
 * on the activity's UI thread via runOnUiThread. The other two call an instance method named
 * DoMMBilling directly on the activity from the calling thread. None of the calls return a result
 * to C#.
 */
using UnityEngine;



public class BuyTools  {
	
	private static BuyTools _instance;
	/// <summary>
	/// Created along with the singleton, so the Java class is resolved once and shared by both
	/// UI-thread calls.
	/// </summary>
	AndroidJavaClass klass = new AndroidJavaClass("com.hz.run.U3dSMSChinaMobileActivity");
	
	/// <summary>
	/// Builds the instance on first read and hands back that same instance afterwards.
	/// </summary>
	public static BuyTools Instance {
		get {
			if(_instance ==null)
				_instance = new BuyTools();
			return _instance;
		}
	}
	

	public  void initMMIAP(string appID,string appKEY) {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The Java call is posted to the activity's UI thread instead of being made from Unity's
		// thread.
		curActivity.Call ("runOnUiThread",new AndroidJavaRunnable(() => {
		klass.CallStatic("initMMIAP", curActivity);		
		}));
	}
	
	public void DoMMBilling(string payCode,string gameObject,string runtimeScriptMethod)
	{
		// Unlike the other overload, the using blocks release both Java references once the call
		// ends, and the call runs on the current thread.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{    
				jo.Call("DoMMBilling", payCode, gameObject,runtimeScriptMethod);
			}
		}
	}
	
	public void DoMMBilling(string payID,int itemNum,string gameObject,string runtimeScriptMethod)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call ("runOnUiThread",new AndroidJavaRunnable(() => {
		klass.CallStatic("DoMMBilling", payID,itemNum, gameObject,runtimeScriptMethod);		
		}));
	}
	public void sendSmsAndroid(string CPID, string CPServiceID, string ConsumeCode, string destinationAddress, string CPParam) {
        using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{    
				jo.Call ("DoMMBilling", CPID, CPServiceID, ConsumeCode,  destinationAddress,CPParam);
 			}
		}
    }
		
}
