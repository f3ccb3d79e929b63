using UnityEngine;

public class pauseback : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pauseset(){
		this.gameObject.SetActive(false);
	}

	public void backfunc(){
		// Removes the whole pause panel, which is the parent, at once.
		Object.DestroyImmediate(this.transform.parent.gameObject);
	}
}
