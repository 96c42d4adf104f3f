using UnityEngine;
public class splashManager : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // Keeps the splash up for 2 seconds; the method name must match the string exactly.
        Invoke("loadMainMmenu",2f);    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void loadMainMmenu()
    {
        Application.LoadLevel("MainMenu");
    }
}
