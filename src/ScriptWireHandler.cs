/*
 * Draws a two-point LineRenderer wire from a start object to an end object and updates the far end
 * every frame.
 */
using UnityEngine;

public class ScriptWireHandler : MonoBehaviour
{
    public GameObject startPoint;
    public GameObject endPoint;

    private LineRenderer lineRenderer;

    void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    public void SetPoints(GameObject start, GameObject end, Color startColor, Color endColor)
    {
        startPoint = start;
        endPoint = end;
        lineRenderer.SetColors(startColor, endColor);
        lineRenderer.SetPosition(0, startPoint.transform.position);
        // Both ends begin at the start point, so the wire reaches endPoint only when Update runs.
        lineRenderer.SetPosition(1, startPoint.transform.position);
    }

	void Update () {
        lineRenderer.SetPosition(1, endPoint.transform.position);
	}
}
