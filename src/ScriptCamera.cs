/*
 * Camera component whose empty Start and Update hooks add no behaviour.
 */
using UnityEngine;

public class ScriptCamera : MonoBehaviour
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
