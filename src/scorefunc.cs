using UnityEngine;
using UnityEngine.UI;

public class scorefunc : MonoBehaviour {
    public Text scortxt;
    // Use this for initialization
    void Start () {
        // Reads the score once at Start, so later changes are not shown.
        scortxt.text = string.Empty + datame.score;
    }
    // Update is called once per frame
    void Update () {
		
	}
}
