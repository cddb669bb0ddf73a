/*
 * Lets the player pull a new plug out of this socket and drop it on one matching target. Beginning
 * a drag spawns a plug from the prefab and hands it to ScriptWireHandler with this object and both
 * colours. The plug is stored in the static objectBeingDragged, which OnDrag moves and OnEndDrag
 * settles. The plug stays, snapped to the target's centre, only if a collider on targetLayer
 * within 0.5 units is that exact target; otherwise it is destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ScriptDragHandler : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public GameObject plugPrefab;
    public GameObject target;
    public LayerMask targetLayer;

    /// <summary>
    /// This field is static, so every handler shares it, and a drag started on one socket
    /// overwrites the reference left by another.
    /// </summary>
    public static GameObject objectBeingDragged;
    public Vector3 startPosition;

    public float distanceToCamera;

    void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
    {
        GameObject plug = Instantiate(plugPrefab, transform.position, transform.rotation);

        Color startColor = GetComponent<SpriteRenderer>().color;
        Color endColor = target.GetComponent<SpriteRenderer>().color;
        plug.GetComponent<ScriptWireHandler>().SetPoints(gameObject, plug, startColor, endColor);
        plug.GetComponent<SpriteRenderer>().color = endColor;

        objectBeingDragged = plug;
        startPosition = objectBeingDragged.transform.position;
        // This is the depth from the camera to the plug, less 0.01 so the plug lands just in front
        // of its spawn plane; with the camera at z -10 and the plug at 0 it gives 9.99.
        distanceToCamera = Mathf.Abs(startPosition.z - Camera.main.transform.position.z) - 0.01f;
        
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        objectBeingDragged.transform.position = Camera.main.ScreenToWorldPoint(
                                                new Vector3(Input.mousePosition.x,
                                                            Input.mousePosition.y,
                                                            distanceToCamera));
    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData)
    {
        Collider2D collider2D = Physics2D.OverlapCircle(objectBeingDragged.transform.position, 0.5f, targetLayer);
        if (collider2D && collider2D.gameObject == target)
        {
            objectBeingDragged.transform.position = collider2D.transform.position;
            objectBeingDragged = null;
        }
        else
        {
            Destroy(objectBeingDragged);
        }
    }

}
