using UnityEngine;
using System.Collections.Generic;


public class StoragePopupScript : BasePopupScript {


    //Prefab for the inventory Item
    public GameObject StorageInventoryItemPrefab;

    public List<GameObject> GridBaseList = new List<GameObject>();


    //List for storing all the inventory items
    [HideInInspector]
    public List<GameObject> StorageInventoryItemList = new List<GameObject>();




	public override void OnAwake ()
	{

        SetupStorageInventory();
	}


	public override void ExitPopup ()
	{

	}

	private void SetupStorageInventory()
	{

        //Vegetables

        for (int i = 0; i < 9; i++)
        {

            //Create instances of the invenotry item
            GameObject invItem = NGUITools.AddChild(GridBaseList[0], StorageInventoryItemPrefab);

            //Get a reference to it's script
            StorageInventoryItemScript invItemScript = invItem.GetComponent<StorageInventoryItemScript>();

            //assign its values
            invItemScript.ItemName = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[i].ItemName;
            invItemScript.ItemAmount = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[i].ItemAmount.ToString();
            invItemScript.ItemIcon = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[i].ItemIcon;

            invItemScript.AssignValues();


        }



       // Fruits (4)

        int j = 0;
        int k = 9;


        while(j < 4)
        {

            //Create instances of the invenotry item
            GameObject invItem = NGUITools.AddChild(GridBaseList[1], StorageInventoryItemPrefab);

            //Get a reference to it's script
            StorageInventoryItemScript invItemScript = invItem.GetComponent<StorageInventoryItemScript>();

            //assign its values
            invItemScript.ItemName = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[k].ItemName;
            invItemScript.ItemAmount = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[k].ItemAmount.ToString();
            invItemScript.ItemIcon = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[k].ItemIcon;

            invItemScript.AssignValues();

            j++;
            k++;
        }

        // Machine Prods (8)

        int a = 0;
        int b = 13;


        while (a < 8)
        {

            //Create instances of the invenotry item
            GameObject invItem = NGUITools.AddChild(GridBaseList[2], StorageInventoryItemPrefab);

            //Get a reference to it's script
            StorageInventoryItemScript invItemScript = invItem.GetComponent<StorageInventoryItemScript>();

            //assign its values
            invItemScript.ItemName = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[b].ItemName;
            invItemScript.ItemAmount = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[b].ItemAmount.ToString();
            invItemScript.ItemIcon = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[b].ItemIcon;

            invItemScript.AssignValues();

            a++;
            b++;
        }


        // Desserts (4)

        int c = 0;
        int d = 21;


        while (c < 4)
        {

            //Create instances of the invenotry item
            GameObject invItem = NGUITools.AddChild(GridBaseList[3], StorageInventoryItemPrefab);

            //Get a reference to it's script
            StorageInventoryItemScript invItemScript = invItem.GetComponent<StorageInventoryItemScript>();

            //assign its values
            invItemScript.ItemName = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[d].ItemName;
            invItemScript.ItemAmount = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[d].ItemAmount.ToString();
            invItemScript.ItemIcon = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[d].ItemIcon;

            invItemScript.AssignValues();

            c++;
            d++;
        }


    }

}
