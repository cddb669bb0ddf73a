using UnityEngine;

public class ScriptRotateGear : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	    transform.Rotate(0.0f, 0.0f, 100.0f * Time.deltaTime);
	}
}
