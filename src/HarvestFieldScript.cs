/*
 * Shows a harvest field in the game world and keeps it in step with its GameWorldItemList entry as
 * that entry moves from locked to unlocked, purchased and active. Start and UpgradeTileState apply
 * the stored state to the sprite, facing and exclamation mark, then save the world data. Once the
 * entry is active, Initialize hides the field's own sprite and click handling and builds a 2 by 2
 * grid of harvest tiles in its place. OnHarvestFieldClicked acts by state: it shows a description
 * when locked, opens a purchase popup when unlocked, and activates a purchased field.
 */
using UnityEngine;

public class HarvestFieldScript : BaseTileScript
{
	public GameObject HarvestTilePrefab;

	public GameObject ExclamationMark;

	public GameObject DescriptionLabel;

	[HideInInspector]
	public int HarvestFieldInventoryIndex;

	[HideInInspector]
	public int GameWorldItemIndex;

	private WorldHelperScript WorldHelper;

	/// <summary>
	/// Builds the tile grid only if the entry is already active.
	/// </summary>
	public void Initialize()
	{
		int tileDepth = 20;
		int tileIndex = 0;
		WorldHelper = new WorldHelperScript();
		if (GameAppManagerInstance == null)
		{
			GameAppManagerInstance = GameAppManagerScript.Instance;
		}
		if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE)
		{
			// Four child tiles, row by row with j inner, so tileIndex runs 0 to 3. Depth falls
			// from 20 to 17, so earlier tiles draw above later ones.
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					GameObject harvestTile = NGUITools.AddChild(gameObject, HarvestTilePrefab);
					UISprite tileSprite = harvestTile.GetComponent<UISprite>();
					tileSprite.depth = tileDepth;
					tileDepth--;
					// Dragging on a tile scrolls the world view instead of being swallowed by the
					// tile.
					harvestTile.GetComponent<UIDragScrollView>().scrollView = GameAppManagerInstance.GameWorldScrollView;
					// Grid spacing is two-thirds of the tile size, converted to isometric: a
					// 150-wide tile puts j=1 at cartesian x 100 before conversion.
					Vector2 isoPosition = WorldHelper.CartesianToIsometricCoordinates(new Vector2(j * (tileSprite.width / 1.5f), i * (tileSprite.height / 1.5f)));
					harvestTile.transform.localPosition = new Vector3(isoPosition.x, isoPosition.y);
					harvestTile.GetComponent<HarvestTileScript>().WorldHarvestFieldItemIndex = tileIndex;
					harvestTile.GetComponent<HarvestTileScript>().GameWorldItemIndex = GameWorldItemIndex;
					harvestTile.GetComponent<HarvestTileScript>().TileStateIndex = -2;
					// Each tile is bound to the manufacture state at its tileIndex, so that list
					// needs at least four entries.
					harvestTile.GetComponent<HarvestTileScript>().SetGameWorldItemManufactureStateScript(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[tileIndex]);
					tileIndex++;
				}
			}
			ExclamationMark.SetActive(false);
			transform.localScale = new Vector3(1f, 1f, 1f);
			GetComponent<UISprite>().enabled = false;
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<UIButtonMessage>().enabled = false;
			// Stored index 3 marks the active stage and matches the index UpgradeTileState gives
			// an active field.
			GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex = 3;
		}
	}

	private void Start()
	{
		UpgradeTileState();
	}

	public void OnHarvestFieldClicked(GameObject buttonObject)
	{
		print("field clicked");
		// The sound plays before the drag check, so a click ignored during a pan still makes a
		// sound.
		GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot(GameAppManagerInstance.GameSoundManager.GetItem.clip);
		if (GameAppManagerInstance.IsWorldDragging)
		{
			Debug.Log("World is in Drag/Pan State");
			return;
		}
		switch (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType)
		{
		case GameWorldItemState.MS_LOCKED:
			DescriptionLabel.GetComponent<UILabel>().text = GameAppManagerInstance.GameInventoryManager.HarvestFieldInventoryItemList[HarvestFieldInventoryIndex].DescriptionText;
			// The label takes the entry's CurrentDirection as its x scale, the same value
			// UpgradeTileState applies to the field, and its tweens are rewound so each click
			// replays them.
			DescriptionLabel.transform.localScale = new Vector3(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentDirection, 1f, 1f);
			DescriptionLabel.gameObject.SetActive(true);
			DescriptionLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			DescriptionLabel.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			DescriptionLabel.gameObject.GetComponent<TweenPosition>().PlayForward();
			DescriptionLabel.gameObject.GetComponent<TweenAlpha>().PlayForward();
			break;
		case GameWorldItemState.MS_UNLOCKED:
		{
			GameObject purchasePopup = NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab(7));
			// The popup is given this field object before its Initialize runs.
			purchasePopup.GetComponent<BasePopupScript>().GetRespectiveObject(gameObject);
			purchasePopup.GetComponent<PurchasePopupScript>().Initialize();
			break;
		}
		case GameWorldItemState.MS_PURCHASED:
			// Purchased becomes active with stored index 3. UpgradeTileState then finds
			// TileStateIndex 2 differing from 3 and builds the tile grid.
			GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType = GameWorldItemState.MS_ACTIVE;
			GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentPopupStateIndex = 2;
			GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex = 3;
			UpgradeTileState();
			break;
		case GameWorldItemState.MS_ACTIVE:
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<UIButtonMessage>().enabled = false;
			GetComponent<UISprite>().enabled = false;
			break;
		}
	}

	/// <summary>
	/// The stateIdx argument is replaced by the stored CurrentStateIndex. The state is applied
	/// again only when that differs from TileStateIndex, and each state then forces its own index
	/// (0 to 3). For example, a stored 0 with StateType MS_UNLOCKED becomes 1 and is saved.
	/// </summary>
	public override void UpgradeTileState(int stateIdx = 0)
	{
		if (GameAppManagerInstance == null)
		{
			GameAppManagerInstance = GameAppManagerScript.Instance;
		}
		stateIdx = GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex;
		if (TileStateIndex != stateIdx)
		{
			switch (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType)
			{
			case GameWorldItemState.MS_LOCKED:
				TileStateIndex = stateIdx = 0;
				transform.localScale = new Vector3(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentDirection, 1f, 1f);
				break;
			case GameWorldItemState.MS_UNLOCKED:
				TileStateIndex = stateIdx = 1;
				ExclamationMark.SetActive(true);
				transform.localScale = new Vector3(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentDirection, 1f, 1f);
				break;
			case GameWorldItemState.MS_PURCHASED:
				TileStateIndex = stateIdx = 2;
				ExclamationMark.SetActive(false);
				transform.localScale = new Vector3(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentDirection, 1f, 1f);
				break;
			}
			if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE)
			{
				TileStateIndex = stateIdx = 3;
				ExclamationMark.SetActive(false);
				transform.localScale = new Vector3(1f, 1f, 1f);
				GetComponent<UISprite>().enabled = false;
				GetComponent<BoxCollider>().enabled = false;
				GetComponent<UIButtonMessage>().enabled = false;
				Initialize();
			}
		}
		GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex = stateIdx;
		GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData();
		// An active field's sprite is hidden, so it gets no sprite update.
		if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE)
		{
			return;
		}
		// An index past the list's end returns without a sprite change; an index equal to the
		// count logs instead, and only a smaller index sets the atlas and sprite.
		if (stateIdx > TileStateList.Count)
		{
			return;
		}
		if (stateIdx < TileStateList.Count)
		{
			UISprite sprite = GetComponent<UISprite>();
			sprite.atlas = GameAppManagerInstance.GetAtlas(TileStateList[stateIdx].StateSprite.SpriteAtlasIndex);
			sprite.spriteName = TileStateList[stateIdx].StateSprite.SpriteName;
		}
		else
		{
			Debug.Log("Invalid State Index");
		}
	}
}
