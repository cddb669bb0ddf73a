/*
 * Caches the app manager singleton in Awake, then calls the overridable OnAwake hook.
 */
using UnityEngine;

public class BaseItemScript : MonoBehaviour
{

	protected GameAppManagerScript GameAppManagerInstance;

	private void Awake()
	{
		GameAppManagerInstance = GameAppManagerScript.Instance;
		OnAwake();
	}

	public virtual void OnAwake()
	{

	}
}
