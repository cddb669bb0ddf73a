/*
 * Plain data holders for a player's statistics and for one inventory entry, each with an empty
 * constructor, a value-setting constructor and a method that builds a newline-separated text
 * summary.
 */
using UnityEngine;
using JsonFx.Json;

//PlayerStatistics is only data file you need to override or manualy change for work player datas
public class PlayerStatisticsScript
{
	public string UserName  	= "Playername";

	public string TownName		= "My farm";

	public int   Coins   		= 0;

	public int   Diamonds   	= 0;

	public int   Level   		= 0;

	public float Experience   	= 0.0f;

	public int WheelOfFortuneStarAmount		= 0;

	public double last_wheel_time 	= 0;

	//not saved 
	public PlayerStatisticsScript ()
	{
		// This overwrites the field initializer, so a new instance's UserName is "Player1", not
		// "Playername".
		UserName 					= "Player1";
 		TownName					= "My farm";
		
		Coins  						= 0;

		Diamonds  					= 0;
			
		Level 						= 0;

		Experience 					= 0.0f;
 
		last_wheel_time 			= 0;

		WheelOfFortuneStarAmount	= 0;

	}

	
	//Constructor saved in file
	public PlayerStatisticsScript (int coins, int diamonds, int level, float experience)
	{
		UserName 						= "Player1";

		TownName						= "My farm";
		
		Coins 							= coins;

		Diamonds 						= diamonds;
		
		Level 							= level;

		Experience 						= experience;
 
		// WheelOfFortuneStarAmount is not assigned in this constructor, so it keeps its
		// initializer value of 0.
		last_wheel_time 				= 0;
	}
  
	//Debug only
	public string PrintPlayerStatisticsData()
	{
		
		// The summary leaves out UserName and TownName and ends each value with a newline.
		string setLine = string.Empty;
		setLine += "Coins : "    + Coins.ToString() +  "\n";
		setLine += "Diamonds : " + Diamonds.ToString() +  "\n";
		setLine += "Level : "    + Level.ToString() +  "\n";
		setLine += "Experience : " + Experience.ToString() +  "\n";

		setLine += "last_wheel_time : " + last_wheel_time.ToString() +  "\n";

		setLine += "WheelOfFortuneStarAmount : " + WheelOfFortuneStarAmount.ToString() +  "\n";
		
		return setLine;
	}
  
}

 

public class PlayerInventoryItemScript 
{
	/// <summary>
	/// The inventory manager looks up entries by comparing this name lowercased with spaces
	/// removed, so "Wheat Seed" matches "wheatseed".
	/// </summary>
	public string ItemName   			= string.Empty;
	
	public int 	  ItemAmount   			= 0;

	public SpriteItemDataScript  ItemIcon  = null;

	public PlayerInventoryItemScript ()
	{
		
	}
	
	//Constructor saved in file
	public PlayerInventoryItemScript (string itemName, int itemAmount, SpriteItemDataScript itemIcon)
	{
		ItemName    			= itemName;
		ItemAmount    			= itemAmount;
		ItemIcon                = itemIcon;
	}
  
	//Debug only
	public string PrintPlayerInventoryData()
	{
		
		// Only the name and amount go into the summary; the icon is not included.
		string setLine = string.Empty;
		setLine += ItemName + "\n";
		setLine += ItemAmount.ToString() +  "\n";

		return setLine;
	}
 	
}
