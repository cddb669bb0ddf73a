using UnityEngine;

public class PurchasePopupScript : BasePopupScript {


    //Label for the Popup TItle
    public UILabel TitleLabel;

    //Label for the popup description
    public UILabel PopupDescLabel;

    //Label for the amount of coinst needed for this tile
    public UILabel CoinsLabel;

    /// <summary>
    /// Initialize the popup 
    /// regarding it's type
    /// 
    /// </summary>
    public override void Initialize()
    {
        //if the script is attached to MachineTiel script 
        if (ThisGameObject.GetComponent<MachineTileScript>() != null)
        {
            //Get a reference to that script
            MachineTileScript ts = ThisGameObject.GetComponent<MachineTileScript>();

            //Set the title
            TitleLabel.text = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ts.MachineInventoryItemIndex].ItemName;
            
            //And the description
            PopupDescLabel.text = "Repair the " + TitleLabel.text;

            //set the Coin label
            CoinsLabel.text = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ts.MachineInventoryItemIndex].ItemCost.ToString();

        }


        //if the script is attached to HarvestFile script 
        if (ThisGameObject.GetComponent<HarvestFieldScript>() != null)
        {
            TitleLabel.text = "Pod Field";

            //And the description
            PopupDescLabel.text = "UnLock the Pod field";

            //set the Coin label
            CoinsLabel.text = GameAppManagerInstance.GameInventoryManager.HarvestFieldInventoryItemList[ThisGameObject.GetComponent<HarvestFieldScript>().HarvestFieldInventoryIndex].ItemCost.ToString();
        }

        if (ThisGameObject.GetComponent<PlaneTileScript>() != null)
        {
            TitleLabel.text = "Vehicle";

            //And the description
            PopupDescLabel.text = "UnLock The Vehicle";

            //set the Coin label
            CoinsLabel.text = "500";
        }
    }

    /// <summary>
    /// Play willl happen like
    /// -:Deduct the amount of money from your coins
    /// -:Play the puff of smoke sound
    /// -:Assign the PlayerStats to the list of game world
    /// -:Remove Popup
    /// 
    /// </summary>
    void OnPurchaseClicked(GameObject buttonObject)
    {

        //Play the buttonclicked sound always
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

        
        //if the script is attached to MachineTileScript
        if (ThisGameObject.GetComponent<MachineTileScript>() != null)
        {
            
            //Get a reference to that script
            MachineTileScript ts = ThisGameObject.GetComponent<MachineTileScript>();

            //Check if the player can afford it
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >=
                GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ts.MachineInventoryItemIndex].ItemCost)
            {

                GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);

                //deduct that amount from the Player coins
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ts.MachineInventoryItemIndex].ItemCost;
                
                //Assign this script to the game world
                GameAppManagerInstance.GameWorldManager.GameWorldItemList[ts.GameWorldItemIndex].CurrentState.StateType = GameWorldItemState.MS_PURCHASED;
                
                //Set the state of the tile ,
                //change it's animation , so it will notify the tile that
                //That state have been changed
                GameAppManagerInstance.GameWorldManager.GameWorldItemList[ts.GameWorldItemIndex].CurrentState.CurrentStateIndex = 2;
                
                //Update the tile ui too
                ts.UpgradeTileState(0);
                
                //update the game stats
                GameAppManagerInstance.UpdateGameStats();
               
            }
            else
            {

                
                //Spawn a Message Box Popup and Set the labels
                GameObject obj = NGUITools.AddChild(GameAppManagerInstance.PopupBase,
                    GameAppManagerInstance.GetPopupPrefab(9)
                    );

                obj.GetComponent<MessageBoxPopupScript>().MessageTitleLabel.text = "Sorry";
                obj.GetComponent<MessageBoxPopupScript>().MessageContent.text = " Not enough coins to unlock machine ";
                    
            }
        }


        //if the script is attached to HarvestFieldSCript
        if (ThisGameObject.GetComponent<HarvestFieldScript>() != null)
        {
            //Get a reference to that script
            HarvestFieldScript ts = ThisGameObject.GetComponent<HarvestFieldScript>();

            //Check if the player can afford it
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >=
                GameAppManagerInstance.GameInventoryManager.HarvestFieldInventoryItemList[ts.HarvestFieldInventoryIndex].ItemCost)
            {

                GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);

                //deduct that amount from the Player coins
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= GameAppManagerInstance.GameInventoryManager.HarvestFieldInventoryItemList[ts.HarvestFieldInventoryIndex].ItemCost;
                
                
                //Assign this script to the game world
                GameAppManagerInstance.GameWorldManager.GameWorldItemList[ts.GameWorldItemIndex].CurrentState.StateType = GameWorldItemState.MS_ACTIVE;
                
                //Set the state of the tile ,
                //change it's animation , so it will notify the tile that
                //That state have been changed
                GameAppManagerInstance.GameWorldManager.GameWorldItemList[ts.GameWorldItemIndex].CurrentState.CurrentStateIndex = 3;
                
                //Update the tile ui too
                ts.UpgradeTileState(0);
                
                
                //update the game stats
                GameAppManagerInstance.UpdateGameStats();


            }
            else {

                 //Spawn a Message Box Popup and Set the labels
                GameObject obj = NGUITools.AddChild(GameAppManagerInstance.PopupBase,
                    GameAppManagerInstance.GetPopupPrefab(9)
                    );

               obj.GetComponent<MessageBoxPopupScript>().MessageTitleLabel.text = "Sorry";
               obj.GetComponent<MessageBoxPopupScript>().MessageContent.text = " Not enough coins to unlock Pod field ";
            }
        }



        //if the script is attached to Plane script
        if (ThisGameObject.GetComponent<PlaneTileScript>() != null)
        {

            //Get a reference to that script
            PlaneTileScript ts = ThisGameObject.GetComponent<PlaneTileScript>();

            //Check if the player can afford it
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 500)
            {

                GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);

                //deduct that amount from the Player coins
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 500;


                //Assign this script to the game world
                GameAppManagerInstance.GameWorldManager.GameWorldItemList[ts.GameWorldItemIndex].CurrentState.StateType = GameWorldItemState.MS_ACTIVE;

                //Update the tile ui too
                ts.UpgradeTileState(0);


                //update the game stats
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {

                //Spawn a Message Box Popup and Set the labels
                GameObject obj = NGUITools.AddChild(GameAppManagerInstance.PopupBase,
                    GameAppManagerInstance.GetPopupPrefab(9)
                    );

                obj.GetComponent<MessageBoxPopupScript>().MessageTitleLabel.text = "Sorry";
                obj.GetComponent<MessageBoxPopupScript>().MessageContent.text = " Not enough coins to unlock Truck ";
            }
        }

        Destroy(gameObject);

    }
}
