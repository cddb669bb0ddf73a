/*
 * Fills a harvest item button's image, name, cost and timer labels once at Start from the assigned
 * ScriptPodUnit asset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScriptHarvestButtons : MonoBehaviour
{
    public ScriptPodUnit brain;
    public Image brainImage;

    public Text _name;
    public Text _cost;
    public Text _timer;


    private int brainId;

    // Start is called before the first frame update
    void Start()
    {
        brainImage.sprite = brain.artwork;
        _name.text = brain.name;
        _cost.text = brain.cost.ToString();
        // A timer of 12.5 is shown as "12.5 Sec".
        _timer.text = brain.timer.ToString() + " Sec";
    }
}
