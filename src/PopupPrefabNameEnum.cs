// Indices into GameAppManagerScript's popup prefab list
public enum PopupPrefabNameEnum
{
    NeedDiamondPopupPrefab = 6
}
