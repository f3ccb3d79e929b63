using UnityEngine;

/// <summary>
/// Waits for readytodie before timing; until then btn is 0 and the object stays.
/// </summary>
public class effdead2 : MonoBehaviour {
	public float timer;
	public float lifetime;
	public int btn=0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - timer > lifetime && btn==1) {
			btn=2;
			Debug.Log("aaa");
			Destroy(this.gameObject);
		}
	}

	public void readytodie(){
		timer = Time.time;
		btn = 1;
	}
}
