/*
 * Asset holding one harvest item's mission ID, display text, artwork, cost and timer, created from
 * the Brains asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Harvest Items", menuName = "Brains")]
public class ScriptPodUnit : ScriptableObject
{
    public int MissionID;
    public string name;
    public string description;
    public Sprite artwork;
    public int cost;
    public float timer;
}
