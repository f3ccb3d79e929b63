/*
 * Pause button. It plays a sound and opens the pause panel under "stage" at the origin with unit
 * scale. soundman is found in Start, so pausefunc needs Start to have run.
 */
using UnityEngine;

public class pausebtn : MonoBehaviour {
	public GameObject soundman;

	// Use this for initialization
	void Start () {
		soundman=GameObject.Find("soundcontroller");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pausefunc(){
		soundman.SendMessage("playaudio","taigoku");
		GameObject pausepref=Resources.Load<GameObject>("pausep");
		GameObject a=Object.Instantiate<GameObject>(pausepref,new Vector3(0f,0f,0f),new Quaternion (0f,0f,0f,0f));
		a.transform.SetParent(GameObject.Find ("stage").transform);
		a.transform.localPosition=new Vector2(0f,0f);
		a.transform.localScale=new Vector2(1f,1f);
	}
}
