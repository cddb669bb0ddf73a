/*
 * Changes the colour of this object's renderer material or, if there is no renderer, its light.
 * The SetRed, SetGreen and SetBlue slider hooks pass channel 0, 1 or 2 to OnValueChanged, which
 * replaces only that channel of the current colour. A pointer click instead sets a random opaque
 * colour.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
    void OnEnable()
    {
    }


    public void SetRed (float value)
    {
        OnValueChanged(value, 0);
    }

    public void SetGreen (float value)
    {
        OnValueChanged(value, 1);
    }

    public void SetBlue (float value)
    {
        OnValueChanged(value, 2);
    }

    public void OnValueChanged(float value, int channel)
    {
        Color currentColor = Color.white;

        // A renderer takes precedence over a light; with neither, the colour starts from white and
        // is then never applied.
        if (GetComponent<Renderer>() != null)
        { 
            // Reading material gives this renderer its own material instance, so the change
            // doesn't reach other objects sharing the asset.
            currentColor = GetComponent<Renderer>().material.color;
        } else if (GetComponent<Light>() != null)
        {
            currentColor = GetComponent<Light>().color;
        }
        // Color's indexer maps 0, 1 and 2 to red, green and blue, so SetGreen(0.5) on white yields
        // (1, 0.5, 1, 1).
        currentColor[channel] = value;

        if (GetComponent<Renderer>() != null)
        { 
            GetComponent<Renderer>().material.color = currentColor;
        } else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = currentColor;
        }
    }

    public void OnPointerClick(PointerEventData data)
    {
        if (GetComponent<Renderer>() != null)
        { 
            GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1);
        } else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1);
        }
    }
}
