/*
 * Flies a coin effect toward the local point (posx, posy), covering 1/20 of the remaining distance
 * each frame. It destroys itself once inside a 15-unit box around that point.
 */
using UnityEngine;

public class coineff : MonoBehaviour {
	public float posx=-834f;
	public float posy=486f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float movex=0f;
		float movey=0f;

		if(posx-15<this.transform.localPosition.x&&this.transform.localPosition.x<posx+15&&
			posy-15<this.transform.localPosition.y&&this.transform.localPosition.y<posy+15
		){
			Destroy(this.gameObject);
		}else{
			// The step shrinks as the coin nears the target: 300 units away gives a 15-unit step.
			movex=(posx-this.transform.localPosition.x)/20f;
			movey=(posy-this.transform.localPosition.y)/20f;
			this.transform.localPosition=new Vector2(this.transform.localPosition.x+movex,this.transform.localPosition.y+movey);
		}
	}
}
