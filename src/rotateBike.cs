using UnityEngine;
public class rotateBike : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Spins a fixed 2 degrees per frame, so speed depends on frame rate.
        transform.Rotate(0, -2f, 0);
	}
}
