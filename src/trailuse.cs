using UnityEngine;

public class trailuse : MonoBehaviour {
	public TrailRenderer mytrail;
	private float timer;
	// Use this for initialization
	void Start () {
		// Clear the trail on start so a reused or pooled object does not draw a line from its old
		// position.
		mytrail.Clear();	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
