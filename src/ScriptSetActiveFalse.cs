using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScriptSetActiveFalse : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
        StartCoroutine(InsufficientWaitDelay());
    }

    IEnumerator InsufficientWaitDelay()
    {
        yield return new WaitForSeconds(0.8f);
        gameObject.SetActive(false);
    }
}
