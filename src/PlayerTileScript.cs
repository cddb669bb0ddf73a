/*
 * Loops the player tile through its state sprites. Each frame adds 0.005 to a float counter whose
 * integer part is the sprite index, so each sprite shows for 200 frames before the index wraps to
 * 0.
 */
using UnityEngine;
//Description:Player Tile script for Main Scene
public class PlayerTileScript : BaseTileScript {



    float StateIncrementDelay;
    #region Override Functions
    public override void OnUpdate()
    {

        if (TileStateIndex < TileStateList.Count)
        {
            GetComponent<UISprite>().spriteName = TileStateList[TileStateIndex].StateSprite.SpriteName;

            StateIncrementDelay += .005f;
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
