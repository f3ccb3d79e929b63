/*
 * Opens the shop. shopfunc plays the taigoku sound through soundcontroller, loads the shoppanel
 * prefab from Resources and puts it under stage. Because reparenting keeps the world transform, it
 * then resets the local position to the origin and the scale to 1.
 */
using UnityEngine;

public class shopbtnfuncc : MonoBehaviour {
    public GameObject soundman;
    // Use this for initialization
    void Start () {
        soundman = GameObject.Find("soundcontroller");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
   public void shopfunc() {
        soundman.SendMessage("playaudio", "taigoku");
        GameObject shoppanel = Resources.Load<GameObject>("shoppanel");
        GameObject oj = GameObject.Instantiate(shoppanel, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0));
        oj.transform.SetParent(GameObject.Find("stage").transform);
        oj.transform.localPosition = new Vector2(0, 0);
        oj.transform.localScale = new Vector2(1, 1);
    }
}
