using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The weapon's cutting part; a kill asks it to show the new score.
/// </summary>
public class bladefunc : MonoBehaviour {
	public void scorerefresh(){
		GameObject.Find("scoretext").GetComponent<Text>().text = string.Empty + datame.score;
	}
}
