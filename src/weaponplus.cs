using UnityEngine;

/// <summary>
/// Plus item. A weapon touching it launches one more weapon of weaponid from here, in one of
/// eight 45° directions; the throw then waits for that weapon too.
/// </summary>
public class weaponplus : moveElement {
	public int weaponid;
	public GameObject arrow;
	public GameObject shieldobj;
	public Vector2 force1;
	private bool shieldbtn = false;
	private bool actbtn = true;

	public void initdirection(int paradirection){
		// 1 is to the right, then on anticlockwise by 45°; the arrow turns to match.
		float ang = (paradirection - 1) * 45;
		arrow.transform.localEulerAngles = new Vector3(0, 0, ang);
		force1 = new Vector2(Mathf.Cos(ang / 180 * Mathf.PI), Mathf.Sin(ang / 180 * Mathf.PI));
	}

	public void setshield(){
		shieldbtn = true;
		shieldobj.SetActive(true);
	}

	// Sent by pluscd after its wait and at each turn end.
	public void resetactbtn(){
		actbtn = true;
	}

	public void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "bladedad" && actbtn) {
			actbtn = false;
			table_weapen.Data data = table_weapen.getDataByID(weaponid);
			GameObject obj = Instantiate(Resources.Load<GameObject>("weapon/" + data.view));
			baseWeapon weapon = obj.GetComponent<baseWeapon>();
			weapon.RT.SetParent(other.transform.parent);
			weapon.RT.localScale = Vector2.one;
			weapon.RT.position = this.transform.position;
			weapon.SetData(data, force1.x * data.forceSpeed, force1.y * data.forceSpeed);
			datame.paraweaponnum++;
			this.SendMessage("startcd");
			// Shielded plus items stay after use.
			if (!shieldbtn) {
				Destroy(this.gameObject);
			}
		}
	}
}
