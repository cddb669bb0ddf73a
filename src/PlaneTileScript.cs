/*
 * Drives the plane tile on the map. OnAwake registers four sprites: a locked one, a repaired one
 * and two flight frames. Initialize records where the plane rests, and UpgradeTileState then reads
 * the plane's saved world-item state, picks the matching sprite, writes the index back and saves.
 * A click shows a repair hint, a purchase popup or the offers popup, depending on that saved
 * state. A flight starts with FlyPlaneTowardsDestination, and each call to
 * OnPlaneAnimationComplete moves it one step: the first starts the return, the second parks the
 * plane. IsUnLocked stays false during the flight so the plane can't be clicked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Description:Plane Tile Script for MainScene
public class PlaneTileScript : BaseTileScript 
{
    public GameObject PopupMenuParent;//Popup Parent
    public GameObject PopupMenuPrefab;//Popup Prefab
    /// <summary>
    /// StartPlaneDestination is where the outbound tween ends, and StartPlaneEndDestination is
    /// where the return tween begins, so the plane can come back from a different point than it
    /// left toward.
    /// </summary>
    public GameObject StartPlaneDestination,StartPlaneEndDestination;
    public GameObject ExclamationMark;

    /// <summary>
    /// Gates the offers popup and the exclamation mark; it is cleared every frame while flying and
    /// set back only when the return flight completes.
    /// </summary>
    public bool IsUnLocked=true;

    [HideInInspector]
    public GameObject PopupMenuObject;
    [HideInInspector]
    public bool IsPopupDisplayed;
    [HideInInspector]
    public int GameWorldItemIndex;
    [HideInInspector]
    public string TileDescriptionText=" Some Machine \nUnLock At Level 1";//Tile description,if locked level
    
	/// <summary>
	/// Captured in Initialize; the outbound tween starts here and the return tween ends here.
	/// </summary>
	Vector3 OriginalPlanePosition;
    public GameObject DescriptionLabel;
	/// <summary>
	/// IsPlaneLaunched is true only from launch until the first tween completes; IsPlaneInFlyMode
	/// stays true until the return completes and drives the frame animation.
	/// </summary>
	bool IsPlaneLaunched,IsPlaneInFlyMode;
	/// <summary>
	/// Cycles through the flight frames at list indices 2 and 3.
	/// </summary>
	int FlyPlaneAnimIndex = 2;
    float StateIncrementDelay;
    #region Override Functions
    public override void OnAwake()
    {
        //Description:Add all Tile States for State Machine
        TileStateList.Add(new GameWorldItemStateScript(new SpriteItemDataScript("vehicles_plane_1", 260, 200), GameWorldItemState.MS_LOCKED, -1));
        TileStateList.Add(new GameWorldItemStateScript(new SpriteItemDataScript("vehicles_plane_2", 260, 200), GameWorldItemState.MS_ACTIVE, -1));
        TileStateList.Add(new GameWorldItemStateScript(new SpriteItemDataScript("vehicles_plane_fly_1_1", 228, 181), GameWorldItemState.MS_ACTIVE, -1));
        TileStateList.Add(new GameWorldItemStateScript(new SpriteItemDataScript("vehicles_plane_fly_1_2", 228, 181), GameWorldItemState.MS_ACTIVE, -1));

        Initialize();
    }

    public void Initialize()
    {
        OriginalPlanePosition = this.gameObject.transform.localPosition;
        GameWorldItemIndex = 15;//Set GameWorldItemIndex
        DescriptionLabel.GetComponent<UILabel>().text = "Plane \nRepair at Level 5";
        TileStateIndex = -2;//Set State to -2,Force trigger Upgrade Tile,Set default state
    }


    // Use this for initialization
    void Start()
    {
        // The -1 argument has no effect, because UpgradeTileState replaces it with the saved state
        // index.
        UpgradeTileState(-1);
        StartCoroutine(UpdateExclamationMark());
    }

    /// <summary>
    /// Polls every 2 seconds and only acts while the plane is active.
    /// </summary>
    private IEnumerator UpdateExclamationMark()
    {
        while (true)
        {
            if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE)
            {
                if (!IsUnLocked)
                {
                    ExclamationMark.SetActive(false);
                }
                else
                {
                    // The mark is set off after each offer that can't be ordered and on at the
                    // first one that can. For example, offers [no, yes] give off, then on and
                    // stop; an empty list leaves the mark as it was.
                    for (int i = 0; i < GameAppManagerInstance.GameInventoryManager.PlaneOffersStateList.Count; i++)
                    {
                        PlaneOffersItemStateScript Order = GameAppManagerInstance.GameInventoryManager.PlaneOffersStateList[i];
                        if (Order.IsOrderable())
                        {
                            ExclamationMark.SetActive(true);
                            break;
                        }
                        ExclamationMark.SetActive(false);
                    }
                }

            }
            yield return new WaitForSeconds(2);
        }
    }

    public override void OnUpdate()
    {
		if (IsPlaneInFlyMode)
		{
            IsUnLocked = false;
            FlyPlaneAnimation();//Animate Plane to simulate Fly
		}
    }

    public override void UpgradeTileState(int stateIdx = 0)
    {
        if (GameAppManagerInstance == null)
        {
            GameAppManagerInstance = GameAppManagerScript.Instance;
        }
        // The caller's stateIdx is discarded; the saved index is the source of truth.
        stateIdx = GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex;
        // Saved indices 0 to 2 are remapped by state type: locked and unlocked show sprite 0,
        // purchased and active show sprite 1. An index of 3 or more, or any other state type,
        // passes through unchanged.
        if (stateIdx < 3)
        {
            if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_LOCKED)
            {
                TileStateIndex = stateIdx = 0;
            }
            else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_UNLOCKED)
            {
                TileStateIndex = stateIdx = 0;
                    ExclamationMark.SetActive(true);
            }
            else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_PURCHASED)
            {
                ExclamationMark.SetActive(false);
                TileStateIndex = stateIdx = 1;
            }
            else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE)
            {
                ExclamationMark.SetActive(false);
                TileStateIndex = stateIdx = 1;
            }
        }

        // Writes back and saves on every call, including the call from Start.
        GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex = stateIdx;
        GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData();
        Debug.Log("Plane " + stateIdx + " ");
        // With 4 states, an index of 5 returns silently, while an index of 4 reaches the else
        // branch and logs.
        if (stateIdx > TileStateList.Count)
            return;

        if (stateIdx < TileStateList.Count)
        {
            UISprite TileSprite = GetComponent<UISprite>();
            TileSprite.spriteName = TileStateList[stateIdx].StateSprite.SpriteName;
        }
        else
        {
            Debug.Log("Invalid State Index");
        }
    }

	//Description:Function to animate Plane to simulate Fly
	public void FlyPlaneAnimation()
	{
		// Called every frame while flying, so the sprite alternates 2, 3, 2, 3 each frame.
		if (FlyPlaneAnimIndex > 3) 
		{
			FlyPlaneAnimIndex = 2;
		}

		if (FlyPlaneAnimIndex < TileStateList.Count)
		{
			UISprite PlaneSprite = GetComponent<UISprite>();
			PlaneSprite.spriteName = TileStateList [FlyPlaneAnimIndex].StateSprite.SpriteName;
		}

		FlyPlaneAnimIndex++;
	}


	public void FlyPlaneTowardsDestination()
	{
        GameAppManagerInstance.GameSoundManager.PlaneSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.PlaneSound.clip);
        TweenPosition PlaneTweenPosition = GetComponent<TweenPosition>();
		PlaneTweenPosition.from = OriginalPlanePosition;
		PlaneTweenPosition.to = StartPlaneDestination.transform.localPosition;
		// The plane waits 1.4 s, then eases in over 5 s. The return tween doesn't reset delay, so
		// it also starts 1.4 s late.
		PlaneTweenPosition.delay = 1.4f;
		PlaneTweenPosition.method = UITweener.Method.EaseIn;
		PlaneTweenPosition.duration = 5;
		// Reset so the tween restarts from the new from value even after an earlier flight.
		PlaneTweenPosition.ResetToBeginning ();
        PlaneTweenPosition.PlayForward ();
		IsPlaneLaunched = true;

		IsPlaneInFlyMode = true;
	}

	public void ReturnPlaneTowardsStart()
	{
		TweenPosition PlaneTweenPosition = GetComponent<TweenPosition>();
		PlaneTweenPosition.from = StartPlaneEndDestination.transform.localPosition;
		PlaneTweenPosition.to = OriginalPlanePosition;
		PlaneTweenPosition.duration = 8;
		PlaneTweenPosition.method = UITweener.Method.EaseOut;
		PlaneTweenPosition.ResetToBeginning ();
		PlaneTweenPosition.Play ();
		// The engine sound is replayed 3 s into the return, since the return tween sets no sound
		// of its own.
		StartCoroutine ("PlaneSoundDelay");
	}

	public void OnPlaneAnimationComplete()
	{
		// The first completion (outbound) starts the return; the second (return) restores sprite 1
		// and re-enables clicks.
		if (IsPlaneLaunched)
		{
			ReturnPlaneTowardsStart ();
			IsPlaneLaunched = false;
		} 
		else
		{
			IsPlaneInFlyMode = false;
			TileStateIndex = 1;
			GetComponent<UISprite>().spriteName = TileStateList[TileStateIndex].StateSprite.SpriteName;
            IsUnLocked = true;
		}
	}

    IEnumerator PlaneSoundDelay()
    {
        yield return new WaitForSeconds(3f);
        GameAppManagerInstance.GameSoundManager.PlaneSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.PlaneSound.clip);
        StopCoroutine("PlaneSoundDelay");
    }
    //Description:Handle Clicked State
    public void OnPlaneClicked()
    {
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
        print("open now");
        // Branches on the saved state type, the same one UpgradeTileState uses to choose the
        // sprite.
        if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_LOCKED)
        {
            DescriptionLabel.GetComponent<UILabel>().text = "Plane \nRepair at Level 5";
            // The label is mirrored on x. Both tweens are reset before playing so repeated clicks
            // replay the hint from the start.
            DescriptionLabel.transform.localScale = new Vector3(-1, 1, 1);
            DescriptionLabel.gameObject.SetActive(true);
            DescriptionLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            DescriptionLabel.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            DescriptionLabel.gameObject.GetComponent<TweenPosition>().PlayForward();
            DescriptionLabel.gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
        else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_UNLOCKED)
        {
            print("open now2");
            GameObject PopupObject;
            PopupObject = NGUITools.AddChild(PopupMenuParent, GameAppManagerInstance.GetPopupPrefab(7));
            // The popup is handed this tile before it initializes.
            PopupObject.GetComponent<BasePopupScript>().GetRespectiveObject(gameObject);
            PopupObject.GetComponent<PurchasePopupScript>().Initialize();
        }
        else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE)
        {
            // Opens only when a parent and prefab are set, no popup is showing, no machine is
            // being dragged and the plane isn't flying.
            if (PopupMenuParent != null && PopupMenuPrefab != null && !IsPopupDisplayed && !GameAppManagerInstance.IsMachineInDragMode && IsUnLocked)
            {
                print("open now3");
                Debug.Log("On Tap Pressed");
                //Reset Inventory Tab Open Status
                if (GameAppManagerInstance.IsCropInventoryTabOpen)
                {
                    GameAppManagerInstance.ToggleCropInventoryTab = true;
                }
                if (GameAppManagerInstance.IsMachineInventoryTabOpen)
                {
                    GameAppManagerInstance.ToggleMachineInventoryTab = true;
                }
                PopupMenuObject = NGUITools.AddChild(PopupMenuParent, PopupMenuPrefab);
                PopupMenuObject.GetComponent<BasePopupScript>().GetRespectiveObject(gameObject);
                PopupMenuObject.GetComponent<BasePopupScript>().Initialize();
                IsPopupDisplayed = true;
            }
        }
    }
    //Description:Handle Show Coin and Exp UI
    internal void ShowCoinExp()
    {
        // Requires CoinIcon and ExpIcon children. Each icon's position and alpha tweens are reset
        // and replayed so the reward animation restarts on every call.
        transform.Find("CoinIcon").gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        transform.Find("CoinIcon").gameObject.GetComponent<TweenPosition>().PlayForward();
        transform.Find("CoinIcon").gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        transform.Find("CoinIcon").gameObject.GetComponent<TweenAlpha>().PlayForward();

        transform.Find("ExpIcon").gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        transform.Find("ExpIcon").gameObject.GetComponent<TweenPosition>().PlayForward();
        transform.Find("ExpIcon").gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        transform.Find("ExpIcon").gameObject.GetComponent<TweenAlpha>().PlayForward();
    }
    #endregion
}
