/*
 * MonoBehaviour whose Start and Update are empty, so it currently has no effect.
 */
using UnityEngine;

public class ScriptRayCastStopper : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
