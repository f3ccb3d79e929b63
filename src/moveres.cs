using UnityEngine;

public class moveres : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both methods are empty, so calls here have no effect.
	/// </summary>
	public void move(){
	}

	public void resetactbtn(){
	}
}
