using UnityEngine;

/// <summary>
/// Hints for a new player, one a step.
/// </summary>
public class HelpMainSc : MonoBehaviour {
	public UILabel label;
	string[] infro=new string[]{"点击屏幕左侧跳跃","点击屏幕右侧攻击","能量满时释放特殊攻击","使用技能按钮召唤火龙","完成关卡任务获得星星","收集金币升级技能"};

	public void HelpStep(int step){
		label.text=infro[step];
	}

	public void SetStep(){
		HelpStep(MainInfro.is_New_Player);
		MainInfro.is_New_Player++;
	}
}
