using UnityEngine;

public class roundctrl : MonoBehaviour {
    public GameObject obj1;
    public GameObject obj2;
    // Use this for initialization
    void Start () {
		
	}
    // Update is called once per frame
    void Update () {
        // While D is held, obj1 turns twice as fast as obj2, by 0.2 against 0.1 degrees a frame.
        if (Input.GetKey(KeyCode.D)) {
            obj1.transform.Rotate(0,0,0.2f);
            obj2.transform.Rotate(0, 0, 0.1f);
        }
	}
}
