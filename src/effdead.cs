using UnityEngine;

/// <summary>
/// Removes the effect after lifetime seconds of game time. btn stops a repeat Destroy.
/// </summary>
public class effdead : MonoBehaviour {
	private float timer;
	public int lifetime;
	public bool btn=false;
	// Use this for initialization
	void Start () {
		timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - timer > lifetime && !btn) {
			btn=true;
			Destroy(this.gameObject);
		}
	}
}
