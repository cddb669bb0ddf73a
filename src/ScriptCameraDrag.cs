/*
 * Pans the main camera while the left mouse button is held and snaps it back to its starting
 * position with the right button.
 */
using UnityEngine;

public class ScriptCameraDrag : MonoBehaviour
{
    private Vector3 ResetCamera;
    private Vector3 Origin;
    private Vector3 Diference;
    private bool Drag = false;
    // Start is called before the first frame update
    void Start()
    {
        ResetCamera = Camera.main.transform.position;
    }

    private void LateUpdate()
    {

        if (Input.GetMouseButton(0))
        {
            // This is the cursor's world point minus the camera position, so setting the position
            // to Origin minus it keeps the point grabbed at drag start under the cursor.
            Diference = (Camera.main.ScreenToWorldPoint(Input.mousePosition)) - Camera.main.transform.position;
            if (Drag == false)
            {
                Drag = true;
                Origin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                
            }
        }
        else
        {
            Drag = false;
        }
        if (Drag == true)
        {
            Camera.main.transform.position = Origin - Diference;

        }
        // This check comes after the pan, so the right button wins when both buttons are held and
        // returns the camera to the position stored in Start.
        if (Input.GetMouseButton(1))
        {
            Camera.main.transform.position = ResetCamera;
        }
    }
}
