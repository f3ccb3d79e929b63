/*
 * Restarts play. replayfunc plays the taigoku sound through the object found as soundcontroller
 * and destroys the button's parent panel and the object tagged gamep. It then loads the gamep
 * prefab from Resources and puts it under stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class pausereplay : MonoBehaviour {
    public GameObject soundman;
    // Use this for initialization
    void Start () {
        soundman=GameObject.Find("soundcontroller");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
     public void replayfunc(){
        soundman.SendMessage("playaudio", "taigoku");
        DestroyImmediate(transform.parent.gameObject);
        DestroyImmediate(GameObject.FindGameObjectWithTag("gamep"));
        GameObject gamep = Resources.Load<GameObject>("gamep");
        GameObject objman = GameObject.Instantiate(gamep, new Vector3(0,0,0), new Quaternion(0,0,0,0));
        objman.transform.SetParent(GameObject.Find("stage").transform);
        // SetParent keeps the world transform, so the local position and scale are set afterwards
        // to place the new copy at the stage origin at unit scale.
        objman.transform.localPosition = new Vector2(0,0);
        objman.transform.localScale = new Vector2(1, 1);
        
    }
}
