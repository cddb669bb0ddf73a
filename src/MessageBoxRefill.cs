/*
 * Handlers for a refill popup: continuing restores the stored health count and hides PopUpTurrent,
 * the in-app option instantiates the NeedDiamondPopupPrefab popup under the shared PopupBase, and
 * exiting only hides PopUpTurrent.
 */
using UnityEngine;

public class MessageBoxRefill : BaseTileScript {

	public UILabel MessageTitleLabel;
	public UILabel MessageContent;
	public GameObject ExitButton;
	public GameObject ContinueButton;
	public GameObject ContinueInAppButton;
	public GameObject PopUpTurrent;
	public GameObject Turret1;
	public GameObject Turret2;
	public GameObject Turret3;
	public GameObject Turret1E;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnContinueClicked(){
		// Overwrites healthCountP with 5 whatever its current value, so repeated clicks leave it
		// at 5.
		PlayerPrefs.SetInt("healthCountP", 5);

		PopUpTurrent.SetActive(false);
	}

	public void OnContinueInAPPClicked(){
		NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
	}

	void OnExitPopupClicked (){
		PopUpTurrent.SetActive(false);
	}
}
