/*
 * Lights the first lv stars white and dims the rest black.
 */
using UnityEngine;

public class LvStarSc : MonoBehaviour {
	public UISprite[] stars;

	public void setLv(int lv){
		for(int i=0;i<stars.Length;i++){
			if(i<lv){
				stars[i].color=Color.white;
			}else{
				stars[i].color=Color.black;
			}
		}
	}
}
