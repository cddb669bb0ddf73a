using UnityEngine;

/// <summary>
/// Rotation tween.
/// </summary>

[AddComponentMenu("NGUI/Tween/Rotation")]
public class TweenRotationNote : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Transform mTrans;

	/// <summary>
	/// Cached and usable transform.
	/// </summary>

	public Transform cachedTransform
	{
		get
		{
			if (mTrans == null)
			{
				mTrans = transform;
			}
			return mTrans;
		}
	}

    /// <summary>
    /// Tween's current value.
    /// </summary>

    public Quaternion rotation
    {
        get
        {
            return cachedTransform.localRotation;
        }
        set
        {
            cachedTransform.localRotation = value;
        }
    }

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (mTrans != null)
		{
			cachedTransform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor);
		}
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenRotationNote Begin (GameObject go, float duration, Quaternion rot)
	{
		TweenRotationNote comp = UITweener.Begin<TweenRotationNote>(go, duration);
		comp.from = comp.rotation.eulerAngles;
        comp.to = rot.eulerAngles;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
