using UnityEngine;
using UnityEngine.UI;

public class lifetxtscript : MonoBehaviour {
	public Text mytxt;
	public Animation myani;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Rewind restarts the pulse animation even while it is still playing.
	/// </summary>
	public void resetlife(){
		mytxt.text=""+datame.life;
		myani.Rewind();
		myani.Play();
	}
}
