/*
 * When ball enters this object's trigger it is stopped and its ballcontrol's TomekenF is raised so
 * Kenda starts counting; on exit the flag drops and tomecount resets, so the dwell must start
 * over.
 */
using UnityEngine;

public class tomekencont : MonoBehaviour {
    public GameObject tomeken;
    public GameObject ball;

    public bool TomekenF = false;
    public int tomecount = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject == ball)
        {
            ball.rigidbody.velocity = Vector3.zero;
            ball.rigidbody.angularVelocity = Vector3.zero;
            ball.GetComponent<ballcontrol>().TomekenF = true; 
        }

    }

    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject == ball)
        {
            ball.GetComponent<ballcontrol>().TomekenF = false;
            ball.GetComponent<ballcontrol>().tomecount = 0; 
        }

    }
}
