/*
 * Converts 2D points between cartesian and isometric coordinates and maps a point to its tile
 * indices; the two conversions are inverses of each other.
 */
using JsonFx.Json;
using UnityEngine;

public class WorldHelperScript
{
    public Vector2 CartesianToIsometricCoordinates(Vector2 cartPoint)
    {
        Vector2 isoPoint = new Vector2();
        // For example, cartesian (4,2) becomes isometric (2,3), and
        // IsometricToCartesianCoordinates turns (2,3) back into (4,2).
        isoPoint.x = cartPoint.x - cartPoint.y;
        isoPoint.y = (cartPoint.x + cartPoint.y)/2;
      return isoPoint;
    }

    public Vector2 IsometricToCartesianCoordinates(Vector2 isoPoint)
    {
        Vector2 cartPoint = new Vector2();
        cartPoint.x = ((2*isoPoint.y) + isoPoint.x)/2;
        cartPoint.y = ((2*isoPoint.y) - isoPoint.x)/2;
       return cartPoint;
    }

    public Vector2 GetTileCoordinates(Vector2 point, float tileHeight)
    {
        Vector2 tileCoord = new Vector2();
        // Floor sends negative positions to the lower tile, so -0.5 tiles becomes -1. Both axes
        // are divided by tileHeight.
        tileCoord.x = Mathf.Floor(point.x/tileHeight);
        tileCoord.y = Mathf.Floor(point.y/tileHeight);
       return tileCoord;
    }
    
}
