/*
 * Subclasses put setup and per-frame work in OnAwake and OnUpdate, which the private Awake and
 * Update here call after grabbing the shared manager; ExitPopup runs before the popup's object is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasePopupScript : MonoBehaviour 
{		
	protected GameAppManagerScript GameAppManagerInstance;

	public GameObject ThisGameObject;

	private void Awake()
	{
		GameAppManagerInstance = GameAppManagerScript.Instance;

		// Cleared before OnAwake, so a subclass's setup already runs with world dragging off.
		GameAppManagerInstance.IsWorldDragging = false;

		OnAwake();
	}

	private void Update()
	{		
		OnUpdate();
	}

	public virtual void OnAwake()
	{}
	public virtual void OnUpdate()
	{}

	public virtual void Initialize()
	{}

	public virtual void ExitPopup()
	{}
	
	private void OnExitPopupClicked(GameObject buttonObject)
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

		ExitPopup();

		Destroy(gameObject);
	}

	public void GetRespectiveObject(GameObject go)
	{
		ThisGameObject = go;
	}
}
