/*
 * Keeps at most one instance of a prefab parented at this point, which is tagged with the
 * equipment slot it serves.
 */
using UnityEngine;

/// <summary>
/// Each attachment point has an ID, and can instantiate a prefab. Used with the equipment script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Instantiate the specified prefab, parenting it to this attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps and returns the existing child; a different prefab
		// destroys the old child first, and null leaves none.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
            
			// Remove the previous child
			if (mChild != null) Destroy(mChild);

			// Instantiate the new child
			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation);

				Transform ct = mChild.transform;
				// Reset after parenting so the child sits exactly on the point, whatever the
				// prefab's own transform.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
