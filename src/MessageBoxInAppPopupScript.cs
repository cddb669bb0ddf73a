/*
 * A message box whose continue handler plays the tap sound and destroys the box.
 */
using UnityEngine;

public class MessageBoxInAppPopupScript : BasePopupScript
{
	public UILabel MessageTitleLabel;
	public UILabel MessageContent;

	public GameObject ExitButton;

	public void OnContinueClicked()
	{
		print("works here 2");
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		Destroy(gameObject);
	}
}
