/*
 * Pickup that sets the shared attack to 999 when it touches a bladedad-tagged object. Unlike
 * atkup, it leaves atkbackup unchanged. It then shows an effect, asks the blade to refresh its
 * attack and destroys itself.
 */
using UnityEngine;


public class crownup : moveElement {

	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="bladedad"){
				datame.atk=999;

			GameObject a=Resources.Load <GameObject>("addatkeff2");
			GameObject b=Object.Instantiate(a,this.transform.position,new Quaternion (0f,0f,0f,0f));
			b.transform.SetParent (GameObject.Find ("things").transform);
			b.transform.localScale=new Vector2(1f,1f);

			other.SendMessage ("refreshatk");

			Object.Destroy (this.gameObject);
		}
	}
}
