/*
 * Drives one note on the plane offers board. A note either shows an offer or counts down a
 * 600-second cooldown before a new offer appears. Its persistent state sits in
 * GameInventoryManager.PlaneOffersStateList at PlaneNoteIndex: the offer data index, the state and
 * the cooldown start time. Each change is saved through SaveAppStoragePlaneOffersStateData.
 * Initialize restores the note from storage, UpdateState replaces the offer once the cooldown
 * ends, and DiscardNote animates the note away and starts the cooldown. The countdown comes from
 * wall-clock time in TimeHelperScript, so it keeps running across reloads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlaneNoteButtonItemScript : BaseItemScript 
{
	public UISprite CurrentNoteSprite;
	
	public GameObject CoinIcon;
	public GameObject ExpIcon;
	public GameObject TickIcon;
	
	public bool IsCurrentlySelected;
	
	/// <summary>
	/// Index of this note's entry in PlaneOffersStateList; every read and write of the note's state
	/// goes through it.
	/// </summary>
	public int PlaneNoteIndex;

	public PlaneOfferItemState ItemState;	
	public UILabel timerLabel;
	private List<PlaneOfferInfoDataScript> PlaneOffersList = new List<PlaneOfferInfoDataScript>();
	private List<PlaneOrderItemScript> PlaneOrderItemList = new List<PlaneOrderItemScript>();

	public TimeHelperScript timer = new TimeHelperScript();
	/// <summary>
	/// Cooldown length in seconds, 600, which is ten minutes.
	/// </summary>
	private int defaultTimeSeconds =  600;

	public override void OnAwake()
	{
		
	}
	
	/// <summary>
	/// Any state other than POIS_ORDER_ENABLE is treated as a running cooldown. Its saved start
	/// time is restored into the timer to see whether the cooldown has already passed.
	/// </summary>
	internal  void Initialize()
	{
		// Load the storage
		GameAppManagerScript.Instance.GameInventoryManager.LoadAppStoragePlaneOffersStateData();
		// Load the state of the item

		ItemState = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].CurrentStateIndex;
		if(ItemState == PlaneOfferItemState.POIS_ORDER_ENABLE)
		{
			PlaneOffersItemDataScript planeOfferItemData = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].PlaneOfferDataListIndex];

			// Setup The popup
			GetComponent<UISprite>().spriteName = "post_note";
			CoinIcon.transform.Find("Label").GetComponent<UILabel>().text = planeOfferItemData.Price.ToString();
			CoinIcon.SetActive(true);
			
			ExpIcon.transform.Find("Label").GetComponent<UILabel>().text = planeOfferItemData.Experience.ToString();
			ExpIcon.SetActive(true);
			
			// The tick is shown only when the state entry reports the offer as orderable.
			if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].IsOrderable())
				TickIcon.SetActive(true);
			else
				TickIcon.SetActive(false);
		}
		else
		{
		
			// Check the timer
			timer.SetStartTime( GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].startTime );
			timer.CountSeconds = defaultTimeSeconds;
			// UpdateTimer returns false once the remaining time reaches zero or below. For
			// example, a start 700 seconds ago gives RestSeconds 600-700 = -100, so Minutes -1 and
			// Seconds -40, and the branch below picks a new offer. A start 100 seconds ago gives
			// 08:20 left and shows the timer sprite.
			if(!timer.UpdateTimer())
			{
				// The cooldown ended while the game was not running, so a random offer is assigned
				// and saved at once.
				GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].PlaneOfferDataListIndex = GameAppManagerScript.Instance.GameInventoryManager.GetRandomPlaneOfferDataIndex();
				GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].CurrentStateIndex = PlaneOfferItemState.POIS_ORDER_ENABLE;
				ItemState = PlaneOfferItemState.POIS_ORDER_ENABLE;
				PlaneOffersItemDataScript planeOfferItemData = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].PlaneOfferDataListIndex];

				// Setup The popup
				GetComponent<UISprite>().spriteName = "post_note";
				CoinIcon.transform.Find("Label").GetComponent<UILabel>().text = planeOfferItemData.Price.ToString();
				ExpIcon.transform.Find("Label").GetComponent<UILabel>().text = planeOfferItemData.Experience.ToString();
				
				if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].IsOrderable())
					TickIcon.SetActive(true);
				else
					TickIcon.SetActive(false);
				
			    GameAppManagerScript.Instance.GameInventoryManager.SaveAppStoragePlaneOffersStateData();				
			}
			else
			{
				GetComponent<UISprite>().spriteName = "Timer";
				CoinIcon.SetActive(false);
				ExpIcon.SetActive(false);
				TickIcon.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Refreshes the display from the stored state only; unlike Initialize it does not reload
	/// storage or check the timer.
	/// </summary>
	public void AssignValues()
	{
		if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].CurrentStateIndex == PlaneOfferItemState.POIS_ORDER_ENABLE)
		{
			PlaneOffersItemDataScript planeOfferItemData = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].PlaneOfferDataListIndex];
			// Setup The popup
			GetComponent<UISprite>().spriteName = "post_note";
			CoinIcon.transform.Find("Label").GetComponent<UILabel>().text = planeOfferItemData.Price.ToString();
			ExpIcon.transform.Find("Label").GetComponent<UILabel>().text = planeOfferItemData.Experience.ToString();
			
			if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].IsOrderable())
				TickIcon.SetActive(true);
			else
				TickIcon.SetActive(false);
			
			
			// The OrderInfo child is shown only while an offer is active.
			transform.Find("OrderInfo").gameObject.SetActive(true);

		}
		else
		{
			GetComponent<UISprite>().spriteName = "Timer";
			transform.Find("OrderInfo").gameObject.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Starts a fresh 600-second countdown from the current time; DiscardNoteAnimation saves that
	/// start time right afterwards.
	/// </summary>
	public void StartNoteTimer()
	{
		timer.InitializeTimer(defaultTimeSeconds);
		
	}
	
	public void OnNoteSelected()
	{
		IsCurrentlySelected = true;
		// Selection is shown by dimming the note sprite to 80% grey.
		CurrentNoteSprite.color = new Color(0.8f,0.8f,0.8f,1.0f);
	}
	
	public void DiscardNote()
	{
		StartCoroutine("DiscardNoteAnimation");
	}
	
	/// <summary>
	/// Swings the note for one second, then slides it 500 units down while fading it for another
	/// second. It then puts the note back in place in its cooldown look and saves the new state.
	/// </summary>
	public IEnumerator DiscardNoteAnimation()
	{
		Debug.Log("DiscardNoteAnimation " + this.transform.localPosition);
		TweenPosition currentNoteTweenPosition = this.GetComponent<TweenPosition>();
		TweenAlpha currentNoteTweenAlpha = this.GetComponent<TweenAlpha>();
		
		currentNoteTweenPosition.from = this.transform.localPosition;
		currentNoteTweenPosition.to = this.transform.localPosition - new Vector3(0.0f, 500.0f, 0.0f);
		
		// With the pivot at Top, the rotation swings from the note's top edge. The icons are moved
		// down to -48, -84 and -110 to match, and ResetNote later puts them back at 19, -19 and
		// -41 with a Center pivot.
		CurrentNoteSprite.pivot = UIWidget.Pivot.Top;
		
		CoinIcon.transform.localPosition = new Vector3(CoinIcon.transform.localPosition.x, -48.0f, CoinIcon.transform.localPosition.z);
		ExpIcon.transform.localPosition = new Vector3(ExpIcon.transform.localPosition.x, -84.0f, ExpIcon.transform.localPosition.z);
		TickIcon.transform.localPosition = new Vector3(TickIcon.transform.localPosition.x, -110.0f, TickIcon.transform.localPosition.z);
		
		TweenRotation planeNoteTweenRotation = this.GetComponent<TweenRotation>();
		// PingPong keeps the rotation going back and forth until it is disabled below.
		planeNoteTweenRotation.style = UITweener.Style.PingPong;
		planeNoteTweenRotation.duration = 0.25f;
		
		planeNoteTweenRotation.PlayForward();
		yield return new WaitForSeconds(1.0f);
		
		currentNoteTweenPosition.PlayForward();
		currentNoteTweenAlpha.PlayForward();
		
		yield return new WaitForSeconds(1.0f);
		
		// Stops the ping-pong rotation; the angles are zeroed a few lines further on.
		planeNoteTweenRotation.enabled = false;
		
		CurrentNoteSprite.pivot = UIWidget.Pivot.Center;
		CurrentNoteSprite.alpha = 1.0f;
		this.transform.localEulerAngles = Vector3.zero;
		Debug.Log("DiscardNoteAnimation " + 
			this.transform.localPosition +
			currentNoteTweenPosition.from );
			
		// The position tween left the note 500 units below its start, so it is moved back to the
		// saved from position.
		this.transform.localPosition =new Vector3(currentNoteTweenPosition.from.x,
		                                          currentNoteTweenPosition.from.y,
		                                          currentNoteTweenPosition.from.z);
		
		CurrentNoteSprite.spriteName = "Timer";
		CoinIcon.SetActive(false);
		ExpIcon.SetActive(false);
		TickIcon.SetActive(false);

		// The local state is switched before the parent UpdateState call. The new start time and
		// state are then copied into the shared state list and saved, so a reload resumes this
		// cooldown.
		ItemState = PlaneOfferItemState.POIS_TIMER;
		StartNoteTimer();
		this.transform.parent.GetComponent<PlanePopupScript>().UpdateState();
		GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].startTime = timer.GetStartTime();
		GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].CurrentStateIndex = PlaneOfferItemState.POIS_TIMER;
		GameAppManagerScript.Instance.GameInventoryManager.SaveAppStoragePlaneOffersStateData();
		ResetNote() ;
		StopCoroutine ("DiscardNoteAnimation");
	}
	
	public void ResetNote()
	{
		CurrentNoteSprite.pivot = UIWidget.Pivot.Center;
		CoinIcon.transform.localPosition = new Vector3(CoinIcon.transform.localPosition.x, 19.0f, CoinIcon.transform.localPosition.z);
		ExpIcon.transform.localPosition = new Vector3(ExpIcon.transform.localPosition.x, -19.0f, ExpIcon.transform.localPosition.z);
		TickIcon.transform.localPosition = new Vector3(TickIcon.transform.localPosition.x, -41.0f, TickIcon.transform.localPosition.z);
	}
	
	/// <summary>
	/// Does something only while cooling down. Returns true when the countdown has ended and a new
	/// offer was created, otherwise false.
	/// </summary>
	internal bool UpdateState()
	{
		if (ItemState == PlaneOfferItemState.POIS_TIMER) {
						if (!timer.UpdateTimer ()) {
								RecreateData ();
								return true;
						}
				} 
		return false;
	}
	
	public void RecreateData()
	{
		// The new offer index and state are saved before Initialize runs, because Initialize
		// starts by calling LoadAppStoragePlaneOffersStateData.
		int planeOfferItemDataListIndex = GameAppManagerScript.Instance.GameInventoryManager.GetRandomPlaneOfferDataIndex();
		GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].PlaneOfferDataListIndex = planeOfferItemDataListIndex;
		GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].CurrentStateIndex = PlaneOfferItemState.POIS_ORDER_ENABLE;
		GameAppManagerScript.Instance.GameInventoryManager.SaveAppStoragePlaneOffersStateData();
		Initialize();
	}
	
	
}
