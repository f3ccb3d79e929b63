/*
 * On first contact with an object tagged bladedad, sets its x and y scale to scalenum and destroys
 * itself. actbtn blocks a repeat contact before the deferred Destroy.
 */
using UnityEngine;
public class scaleplus : moveElement {
    public float scalenum;
    private bool actbtn;
    // Use this for initialization
    void Start () {
    }

    public void  OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "bladedad" && !actbtn)
        {
            actbtn = true;
            other.transform.localScale = new Vector2(scalenum, scalenum);
            Destroy(this.gameObject);
        }
    }
}
