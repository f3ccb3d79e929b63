/*
 * Caches this object's RectTransform, looking it up on the first read of RT and then reusing it.
 */
using UnityEngine;

public class RTBase : MonoBehaviour
{
    private RectTransform _rt;

    public RectTransform RT
    {
        get
        {
            if (_rt == null)
            {
                _rt = base.gameObject.GetComponent<RectTransform>();
            }
            return _rt;
        }
    }


}
