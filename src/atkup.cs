/*
 * Pickup that reacts only to an object tagged bladedad. On contact it raises the shared attack by
 * the current weapon's step, spawns an effect under "things", tells the blade to refresh its
 * attack display and destroys itself.
 */
using UnityEngine;


public class atkup : moveElement {

	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="bladedad"){
			// The raise is skipped once attack reaches 999, but atkbackup always grows.
			if(datame.atk<999){
				datame.atk+=ConstData.s_weapen.weaponatkstep;
			}
			datame.atkbackup+=ConstData.s_weapen.weaponatkstep;	

			GameObject a=Resources.Load <GameObject>("addatkeff");
			GameObject b=Object.Instantiate(a,this.transform.position,new Quaternion (0f,0f,0f,0f));
			b.transform.SetParent (GameObject.Find ("things").transform);
			b.transform.localScale=new Vector2(1f,1f);

			other.SendMessage ("refreshatk");

			Object.Destroy (this.gameObject);
		}
	}
}
