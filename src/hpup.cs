/*
 * Pickup that adds the weapon's life step to the shared life when a bladedad-tagged object touches
 * it. It then shows an effect, asks the blade to refresh its life display and destroys itself.
 */
using UnityEngine;

public class hpup : moveElement {

	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="bladedad"){
			datame.life+=ConstData.s_weapen.weaponlifestep;

			GameObject a=Resources.Load <GameObject>("addhpeff");
			GameObject b=Object.Instantiate(a,this.transform.position,new Quaternion (0f,0f,0f,0f));
			b.transform.SetParent (GameObject.Find ("things").transform);
			b.transform.localScale=new Vector2(1f,1f);

			other.SendMessage("refreshlife");

			Object.Destroy(this.gameObject);
		}
	}
}
