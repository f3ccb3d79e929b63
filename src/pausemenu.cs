/*
 * Pause-menu action that returns to the start screen. It plays a sound, destroys the pause panel
 * and the gamep-tagged game panel at once, then creates a new start panel under "stage".
 */
using UnityEngine;

public class pausemenu : MonoBehaviour {
	public GameObject soundman;

	// Use this for initialization
	void Start () {
		soundman=GameObject.Find("soundcontroller");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void menufunc(){
		soundman.SendMessage("playaudio","taigoku");
		
		// This also destroys this component's own object, so nothing after this line may use
		// this.transform.
		Object.DestroyImmediate(this.transform.parent.gameObject);
		Object.DestroyImmediate(GameObject.FindGameObjectWithTag("gamep"));
		GameObject a=Resources.Load <GameObject>("startp");
		GameObject b=Object.Instantiate<GameObject>(a,new Vector3(0,0,0),new Quaternion (0f,0f,0f,0f));
		b.transform.SetParent(GameObject.Find ("stage").transform);
		b.transform.localPosition=new Vector2(0f,0f);
		b.transform.localScale=new Vector2(1f,1f);
	}
}
