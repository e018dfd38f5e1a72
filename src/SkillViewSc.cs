using UnityEngine;

public class SkillViewSc : MonoBehaviour {
		/// <summary>
		/// Holds no logic; the empty constructor has no effect.
		/// </summary>
		public SkillViewSc()
		{
			
		}
		// Use this for initialization
		void Start () {
		
		}
}
