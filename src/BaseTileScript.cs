/*
 * Base behaviour for world tiles. Unity's Awake, Update, OnEnable, OnDisable and OnDestroy
 * callbacks forward to virtual hooks that subclasses override, and Awake caches the
 * GameAppManagerScript singleton before OnAwake runs. UpgradeTileState swaps the tile's UISprite
 * image to the sprite of the chosen TileStateList entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseTileScript : MonoBehaviour
{

    protected GameAppManagerScript GameAppManagerInstance;

    // Tile State
    public TileTypeIndex TileType;
    [HideInInspector]
    public int TileStateIndex = -2;
    public List<GameWorldItemStateScript> TileStateList = new List<GameWorldItemStateScript>();

	public virtual void UpgradeTileState(int stateIdx = 0)
	{
		// Indexes above Count return silently, while an index exactly equal to Count falls through
		// to the log branch below.
		if (stateIdx > TileStateList.Count)
			return;


		if (stateIdx < TileStateList.Count)
		{
			UISprite GrassImage = GetComponent<UISprite>();
			GrassImage.spriteName = TileStateList[stateIdx].StateSprite.SpriteName;
		}
		else
		{
			Debug.Log("Invalid State Index");
		}
	}

    public virtual void OnAwake()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public virtual void RegisterEvents()
    {
    }

    public virtual void UnregisterEvents()
    {
    }

    void Awake()
    {
        GameAppManagerInstance = GameAppManagerScript.Instance;
        OnAwake();
    }

    void Update()
    {
        OnUpdate();
    }

    void OnEnable()
    {
        RegisterEvents();
    }

    void OnDisable()
    {
        UnregisterEvents();
    }

    void OnDestroy()
    {
        // UnregisterEvents runs on both disable and destroy, so an override may be called twice in
        // a row and must tolerate that.
        UnregisterEvents();
    }
}
