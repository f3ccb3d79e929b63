/*
 * Direction tile that redirects the weapon. resetforce turns an index from 1 to 8 into a 45°
 * rotation of the child arrow and a velocity in force1. When the weapon touches the tile, its arc
 * restarts with that velocity through baseWeapon.ResetSpeed. An unshielded tile then destroys
 * itself, and a shielded one stays for more hits.
 */
using UnityEngine;

public class forceme : moveElement {

    public int direction;
    public GameObject childobj;
    public Vector2 force1;
	public bool shieldbtn=false;
	public GameObject shieldobj;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Only resetforce writes force1, so this random direction doesn't change the velocity.
        direction = Random.Range(0, 8);
    }

    public void resetforce(int paradirection)
    {
        // The argument is 1-based: 1 becomes 0, which points right, and each step turns 45°
        // counter-clockwise. For values outside 1–8 the arrow still rotates but force1 keeps its
        // old value.
        direction = paradirection - 1;

        childobj.transform.localEulerAngles = new Vector3(0, 0, (direction * 45));

        switch (direction)
        {
            case 0:
                force1 = new Vector2(ConstData.s_weapen.forceSpeed, 0);
                break;
            case 1:
                // Each diagonal component is forceSpeed/0.707, so forceSpeed 100 gives (141.4,
                // 141.4), a speed of about 200.
                force1 = new Vector2(ConstData.s_weapen.forceSpeed / 0.707f, ConstData.s_weapen.forceSpeed / 0.707f);
                break;
            case 2:
                force1 = new Vector2(0, ConstData.s_weapen.forceSpeed);
                break;
            case 3:
                force1 = new Vector2(-ConstData.s_weapen.forceSpeed / 0.707f, ConstData.s_weapen.forceSpeed / 0.707f);
                break;
            case 4:
                force1 = new Vector2(-ConstData.s_weapen.forceSpeed, 0);
                break;
            case 5:
                force1 = new Vector2(-ConstData.s_weapen.forceSpeed / 0.707f, -ConstData.s_weapen.forceSpeed / 0.707f);
                break;
            case 6:
                force1 = new Vector2(0, -ConstData.s_weapen.forceSpeed);
                break;
            case 7:
                force1 = new Vector2(ConstData.s_weapen.forceSpeed / 0.707f, -ConstData.s_weapen.forceSpeed / 0.707f);
                break;
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "bladedad")
        {
			baseWeapon obj = other.gameObject.GetComponent<baseWeapon>();
			if (obj != null) 
			{
				// Redirects only objects that have a baseWeapon. The tile's own removal below
				// happens either way.
				obj.ResetSpeed(force1.x,force1.y);
			}

			if(!shieldbtn){
				Destroy (this.gameObject);
			}

			other.SendMessage ("playsound");

        }else if (other.gameObject.tag == "dead")
        {
            Destroy(this.gameObject);
        }


    }
	public void setshield(){
		shieldbtn = true;
		shieldobj.SetActive (true);
	}
}
