/*
 * Runs one customer who walks up to the counter, opens a purchase popup when clicked, and walks
 * away after the player sells or declines. Direction, which is also written into the x scale,
 * tells which way the customer is walking, and the TweenPosition on this object is played forward
 * to arrive or reversed to leave. When that walk ends, OnFinishedCustomerToggleAnim either parks
 * the customer at the counter or picks a new customer and starts a four-second wait. OnUpdate
 * reads the popup's flags every frame. A sale then plays the coin tween, the experience tween and
 * both fade tweens in turn through the OnFinished callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomerTileScript : BaseTileScript
{
	/// <summary>
	/// 1 while the customer walks in and -1 while walking out; it is copied into localScale.x, so a
	/// leaving customer is drawn mirrored.
	/// </summary>
	private float Direction = 1.0f;

	/// <summary>
	/// Fractional animation counter whose integer part becomes TileStateIndex; at 0.15 per update
	/// the sprite advances roughly every seven updates.
	/// </summary>
	private float StateIncrementDelay;

	public GameObject PopupParent;

	public GameObject PopupPrefab;

	public GameObject EndPoint;

	public GameObject CoinIcon;

	public GameObject ExperienceIcon;

	/// <summary>
	/// True while the customer stands at the counter; the walk-cycle animation in OnUpdate is
	/// paused so the idle sprite stays shown.
	/// </summary>
	private bool CustomerOnCounter = false;

	private GameObject CustomerPopup;

	private CustomerPopupScript CustomerPopupScriptInstance;

	[HideInInspector]
	public int CurrentCustomerIndex;

	[HideInInspector]
	public int CurrentCustomerOfferIndex;

	[HideInInspector]
	public int PlayerInventoryItemIndex;

	public override void OnAwake()
	{
		PrepareNextCustomer();
	}

	public override void OnUpdate()
	{
		// A non-null popup script means a popup was opened and its result has not yet been
		// handled.
		if (CustomerPopupScriptInstance != null)
		{
			// Declined: the popup is dropped and, if the customer was facing in, it is turned to
			// -1 and the walk tween reversed so the customer leaves.
			if (CustomerPopupScriptInstance.ReturnBack)
			{
				CustomerPopupScriptInstance.ReturnBack = false;
				CustomerOnCounter = false;
				CustomerPopupScriptInstance = null;
				Destroy(CustomerPopup);
				if (Direction == 1f)
				{
					Direction = -1f;
					transform.localScale = new Vector3(Direction, 1f, 1f);
					GetComponent<TweenPosition>().PlayReverse();
				}
			}
			else if (CustomerPopupScriptInstance.SellItem)
			{
				CustomerPopupScriptInstance.SellItem = false;
				CustomerOnCounter = false;
				CustomerPopupScriptInstance = null;
				Destroy(CustomerPopup);
				// Sale: the icons show the offer's price and experience; the coin (40) draws above
				// the experience icon (39), and both labels (41) draw above both icons.
				CoinIcon.SetActive(true);
				ExperienceIcon.SetActive(true);
				CoinIcon.GetComponent<UISprite>().depth = 40;
				UILabel coinLabel = CoinIcon.transform.Find("Label").gameObject.GetComponent<UILabel>();
				coinLabel.depth = 41;
				coinLabel.text = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].Price.ToString();
				ExperienceIcon.GetComponent<UISprite>().depth = 39;
				UILabel experienceLabel = ExperienceIcon.transform.Find("Label").gameObject.GetComponent<UILabel>();
				experienceLabel.depth = 41;
				experienceLabel.text = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].Experience.ToString();
				TweenPosition coinTween = CoinIcon.GetComponent<TweenPosition>();
				// All four icon tweens are rewound so a repeat sale starts from the beginning;
				// only the coin move plays now, and the rest follow through the OnFinished
				// callbacks.
				CoinIcon.GetComponent<TweenAlpha>().ResetToBeginning();
				ExperienceIcon.GetComponent<TweenAlpha>().ResetToBeginning();
				ExperienceIcon.GetComponent<TweenPosition>().ResetToBeginning();
				coinTween.method = UITweener.Method.EaseIn;
				coinTween.ResetToBeginning();
				coinTween.PlayForward();
				// Once parented under EndPoint, the icons' local positions and tweens are measured
				// relative to EndPoint.
				CoinIcon.transform.parent = EndPoint.transform;
				ExperienceIcon.transform.parent = EndPoint.transform;
				if (Direction == 1f)
				{
					Direction = -1f;
					transform.localScale = new Vector3(Direction, 1f, 1f);
					GetComponent<TweenPosition>().PlayReverse();
				}
				// The offer's coins and experience are added, and its ItemAmount is taken from
				// stock with a floor at zero: 3 in stock minus an offer of 5 gives -2, which is
				// set to 0. The data is then saved and the stats display refreshed.
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].Price;
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].Experience;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlayerInventoryItemIndex].ItemAmount -= GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].ItemAmount;
				if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlayerInventoryItemIndex].ItemAmount < 0)
				{
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlayerInventoryItemIndex].ItemAmount = 0;
				}
				GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
				GameAppManagerInstance.UpdateGameStats();
			}
			else if (CustomerPopupScriptInstance.PleaseWait)
			{
				// Wait: only the popup is removed, and CustomerOnCounter stays true, so the
				// customer remains at the counter.
				CustomerPopupScriptInstance.PleaseWait = false;
				Destroy(CustomerPopup);
			}
		}
		// Walk-cycle animation for a moving customer. The sprite uses the current index, then the
		// counter advances. With 4 sprites, the counter reaches 4.05 after 27 updates, which is
		// past the end, so both reset to 0 and the cycle loops.
		if (TileStateIndex < TileStateList.Count && !CustomerOnCounter)
		{
			GetComponent<UISprite>().spriteName = TileStateList[TileStateIndex].StateSprite.SpriteName;
			StateIncrementDelay += 0.15f;
			TileStateIndex = (int)StateIncrementDelay;
			if (TileStateIndex >= TileStateList.Count)
			{
				StateIncrementDelay = 0f;
				TileStateIndex = 0;
			}
		}
	}

	/// <summary>
	/// End of the walk tween. With Direction 1 the customer has arrived and shows its idle sprite.
	/// With -1 it has gone, so a new customer and offer are picked and the delayed return is
	/// started.
	/// </summary>
	public void OnFinishedCustomerToggleAnim()
	{
		if (Direction == 1f)
		{
			CustomerOnCounter = true;
			GetComponent<UISprite>().spriteName = GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerIdleSprite.SpriteName;
		}
		else if (Direction == -1f)
		{
			PrepareNextCustomer();
			StartCoroutine("NextCustomer");
		}
	}

	/// <summary>
	/// Second step of the sale animation: the experience icon starts moving once the coin icon has
	/// arrived.
	/// </summary>
	public void OnFinishedCoinIconTween()
	{
		TweenPosition experienceTween = ExperienceIcon.GetComponent<TweenPosition>();
		experienceTween.ResetToBeginning();
		experienceTween.method = UITweener.Method.EaseIn;
		experienceTween.PlayForward();
	}

	/// <summary>
	/// Last step: both icons fade together, after the experience icon has arrived.
	/// </summary>
	public void OnFinishedExperienceIconTween()
	{
		TweenAlpha coinAlpha = CoinIcon.GetComponent<TweenAlpha>();
		TweenAlpha experienceAlpha = ExperienceIcon.GetComponent<TweenAlpha>();
		coinAlpha.ResetToBeginning();
		experienceAlpha.ResetToBeginning();
		coinAlpha.method = UITweener.Method.EaseIn;
		experienceAlpha.method = UITweener.Method.EaseIn;
		coinAlpha.PlayForward();
		experienceAlpha.PlayForward();
	}

	private void OnCustomerClicked(GameObject buttonObject)
	{
		// The popup is created under PopupParent and given this object, then filled with the
		// current customer's sprite and name and the offer's item, amount, price and icon.
		CustomerPopup = NGUITools.AddChild(PopupParent, PopupPrefab);
		CustomerPopupScriptInstance = CustomerPopup.GetComponent<CustomerPopupScript>();
		CustomerPopupScriptInstance.GetRespectiveObject(gameObject);
		CustomerPopupScriptInstance.CustomerSprite.spriteName = GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerPopupSprite.SpriteName;
		CustomerPopupScriptInstance.CustomerName.text = GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerName;
		CustomerPopupScriptInstance.CustomerMessage.text = "I want to buy " + GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].ItemName;
		CustomerPopupScriptInstance.CustomerDemandItemAmountLabel.text = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].ItemAmount + " for";
		CustomerPopupScriptInstance.CustomerDemandCoinAmountLabel.text = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].Price.ToString();
		PlayerInventoryItemIndex = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].PlayerInventoryItemReferenceIndex;
		// The player's stock is read through the index just taken from the offer, so a sale
		// deducts from that same entry.
		CustomerPopupScriptInstance.PlayerStats.text = "You have : " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlayerInventoryItemIndex].ItemAmount;
		CustomerPopupScriptInstance.ItemIcon.spriteName = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[CurrentCustomerOfferIndex].ItemIcon;
		// Any open crop or machine inventory tab is flagged for toggling on the manager.
		if (GameAppManagerInstance.IsCropInventoryTabOpen)
		{
			GameAppManagerInstance.ToggleCropInventoryTab = true;
		}
		if (GameAppManagerInstance.IsMachineInventoryTabOpen)
		{
			GameAppManagerInstance.ToggleMachineInventoryTab = true;
		}
	}

	private void PrepareNextCustomer()
	{
		// Two passes over the offers: the first counts the eligible ones, and the second takes the
		// selectedOffer-th eligible one. Example: offer levels [1, 3, 2] at player level 2 give 2
		// eligible offers; selectedOffer 1 skips index 0 and picks index 2.
		CurrentCustomerIndex = Random.Range(0, GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList.Count);
		int eligibleOfferCount = 0;
		int i;
		for (i = 0; i < GameAppManagerInstance.GameInventoryManager.CustomerOffersList.Count; i++)
		{
			if (GameAppManagerInstance.GameInventoryManager.CustomerOffersList[i].Level <= GameAppManagerInstance.GamePlayerManager.PlayerStats.Level)
			{
				eligibleOfferCount++;
			}
		}
		if (eligibleOfferCount != 0)
		{
			int selectedOffer = Random.Range(0, eligibleOfferCount);
			int eligibleIndex = 0;
			CurrentCustomerOfferIndex = 0;
			for (i = 0; i < GameAppManagerInstance.GameInventoryManager.CustomerOffersList.Count; i++)
			{
				if (GameAppManagerInstance.GameInventoryManager.CustomerOffersList[i].Level <= GameAppManagerInstance.GamePlayerManager.PlayerStats.Level)
				{
					if (eligibleIndex == selectedOffer)
					{
						CurrentCustomerOfferIndex = i;
						break;
					}
					eligibleIndex++;
				}
			}
		}
		else
		{
			CurrentCustomerOfferIndex = 0;
		}
		// The animation list is rebuilt only when its length differs from the new customer's
		// sprite count, and then the counter is reset so the index stays in range; otherwise the
		// entries are overwritten in place.
		if (TileStateList.Count != GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerSpriteList.Count)
		{
			TileStateList.Clear();
			StateIncrementDelay = 0f;
			TileStateIndex = 0;
			for (i = 0; i < GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerSpriteList.Count; i++)
			{
				TileStateList.Add(new GameWorldItemStateScript(GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerSpriteList[i], GameWorldItemState.MS_ACTIVE, -1));
			}
		}
		else
		{
			for (i = 0; i < GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerSpriteList.Count; i++)
			{
				TileStateList[i].StateSprite = GameAppManagerInstance.GameInventoryManager.CustomerInventoryItemList[CurrentCustomerIndex].CustomerSpriteList[i];
				TileStateList[i].StateType = GameWorldItemState.MS_ACTIVE;
			}
		}
	}

	private IEnumerator NextCustomer()
	{
		yield return new WaitForSeconds(4f);
		if (Direction == -1f)
		{
			Direction = 1f;
			transform.localScale = new Vector3(Direction, 1f, 1f);
			GetComponent<TweenPosition>().PlayForward();
		}
		StopCoroutine("NextCustomer");
	}
}
