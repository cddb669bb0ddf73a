/*
 * Turns an NGUI scale tween and button on so a hidden treasure becomes animated and clickable, and
 * turns both off again once it is picked; both components must be on this object.
 */
using UnityEngine;

public class ScriptBush : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HiddenTreasure()
    {
        print("hidden one");

        GetComponent<TweenScale>().enabled = true;
        GetComponent<UIButton>().enabled = true;
        
    }

    public void TreasurePicked()
    {
        print("hidden one");

        GetComponent<TweenScale>().enabled = false;
        GetComponent<UIButton>().enabled = false;
    }
}
