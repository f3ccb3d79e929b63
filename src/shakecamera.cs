/*
 * Shakes this object around the position it had at Start. While shakeSwitch is on, each frame
 * moves the object to a random offset and divides shake by 1.1. When shake drops under 0.05, the
 * shake stops and the object snaps back. The S key starts a shake at the base amplitude, and
 * shakepicker multiplies that base by its argument.
 */
using UnityEngine;
using System;

public class shakecamera : MonoBehaviour
{
    float shake = 0.15f;
    float setShake;
    public bool shakeSwitch = false;
    private Vector3 originalPos;

    // Use this for initialization
    void Start()
    {
        setShake = shake;
        originalPos = this.gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            shake = setShake;
            shakeSwitch = true;
        }
        if (shakeSwitch)
        {
            CameraShake();
        }
    }

    public void shakepicker(int parameter) {
        shake = setShake*parameter;
        shakeSwitch = true;
    }

    void CameraShake()
    {
        this.gameObject.transform.position = new Vector3(UnityEngine.Random.Range(0,shake * 2) - shake + originalPos.x, 
            UnityEngine.Random.Range(0, shake * 1) - shake + originalPos.y,
            UnityEngine.Random.Range(0, shake * 2) - shake + originalPos.z);
        // From the base 0.15, shake falls below 0.05 after 12 frames, since 1.1 to the 12th is
        // about 3.14.
        shake = shake / 1.1f;
        if (shake < 0.05f)
        {
            shake = 0;
            shakeSwitch = false;
            this.gameObject.transform.position = originalPos;
        }

    }
}
