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

    public void SetPoints(GameObject s, GameObject e, Color sc, Color ec)
    {
        startPoint = s;
        endPoint = e;
        lineRenderer.SetColors(sc, ec);
        lineRenderer.SetPosition(0, startPoint.transform.position);
        lineRenderer.SetPosition(1, startPoint.transform.position);
    }

	void Update () {
        lineRenderer.SetPosition(1, endPoint.transform.position);
	}
}
