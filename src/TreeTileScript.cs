/*
 * Loops the tree tile through its state sprites. Each frame adds 0.008 to a float counter whose
 * integer part is the sprite index, so each sprite lasts 125 frames before the index wraps to 0.
 */
using UnityEngine;

//Description:Tree Tile script for Main Scene
public class TreeTileScript : BaseTileScript
{

    float StateIncrementDelay;
    #region Override Functions

    public override void OnUpdate()
    {

        if (TileStateIndex < TileStateList.Count)
        {
            GetComponent<UISprite>().spriteName = TileStateList[TileStateIndex].StateSprite.SpriteName;

            StateIncrementDelay += .008f;
            TileStateIndex = (int)StateIncrementDelay;

            if (TileStateIndex >= TileStateList.Count)
            {
                StateIncrementDelay = 0;
                TileStateIndex = 0;
            }

        }
    }

    #endregion
}
