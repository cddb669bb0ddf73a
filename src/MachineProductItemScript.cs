/*
 * Holds inspector references for a machine product item's icon, description cloud, labels and
 * place button, and has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class MachineProductItemScript : MonoBehaviour
{
    #region Fields

    public UISprite ItemIcon;
    public GameObject DescCloud;

    public UILabel MachineNameLabel;
    public List<UILabel> ItemNameLabel;
    public GameObject PlaceButton;


    #endregion

}
