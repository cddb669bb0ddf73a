using UnityEngine;
using System.Xml;
using System;
using System.Collections.Generic;
using JsonFx.Json;
using System.IO;

//GameInventoryManagerScript is an important Manager (Database count Script),
//you can create database object in Install folder(Resources folder) or App storage
//and you can read/write object data
//It help you to Load/Save SimpleObjectData you can use it without caring what is happen behind  

public class GameInventoryManagerScript : MonoBehaviour {

	private FileHelperScript FileHelper;

	public 	List<HarvestFieldInventoryItemDataScript> HarvestFieldInventoryItemList    	= new List<HarvestFieldInventoryItemDataScript>();

	public 	List<CropInventoryItemDataScript> CropInventoryItemList 					= new  List<CropInventoryItemDataScript>();

	public 	List<MachineInventoryItemDataScript> MachineInventoryItemList 				= new  List<MachineInventoryItemDataScript>();

	public 	List<CustomerInventoryItemDataScript> CustomerInventoryItemList 			= new  List<CustomerInventoryItemDataScript>();

	public 	List<CustomerOffersDataScript> CustomerOffersList 							= new  List<CustomerOffersDataScript>();

	public 	List<PlaneOffersItemDataScript> PlaneOffersList 							= new  List<PlaneOffersItemDataScript>();

	public 	List<PlaneOffersItemStateScript> PlaneOffersStateList 						= new  List<PlaneOffersItemStateScript>();


	public 	string HarvestFieldDataFileName 		= "HarvestFieldInventoryDataFile"; 

	public 	string CropInventoryDataFileName 		= "CropInventoryDataFile"; 

	public 	string MachineInventoryDataFileName 	= "MachineInventoryDataFile"; 

	public 	string CustomerInventoryDataFileName 	= "CustomerInventoryDataFile"; 

	public 	string CustomerOffersDataFileName 		= "CustomerOffersDataFile"; 

	public 	string PlaneOffersDataFileName 			= "PlaneOffersDataFile"; 

	public 	string PlaneOffersStateFileName 		= "PlaneOffersStateFile"; 
	

	public GameInventoryManagerScript ()
	{
	}

	public void Initialize()
	{
		FileHelper = new FileHelperScript();

		//Don't do anything, all loaded or saved manualy
	}
	
	

	//************ Save/Load HarvestFieldInventoryData ***************//

	public void AddInstallHarvestFieldInventoryItemData(HarvestFieldInventoryItemDataScript harvestFieldInventoryItemData)
	{
		HarvestFieldInventoryItemList.Add(harvestFieldInventoryItemData);

		SaveInstallHarvestFieldInventoryData();
	}

 	public void RemoveInstallHarvestFieldInventoryItemData(HarvestFieldInventoryItemDataScript harvestFieldInventoryItemData)
	{
		HarvestFieldInventoryItemList.Remove(harvestFieldInventoryItemData);

		SaveInstallHarvestFieldInventoryData();
	}
	
	public void AddAppStorageHarvestFieldInventoryItemData(HarvestFieldInventoryItemDataScript harvestFieldInventoryItemData)
	{
		HarvestFieldInventoryItemList.Add(harvestFieldInventoryItemData);

		SaveAppStorageHarvestFieldInventoryData();
	}

  	public void RemoveAppStorageHarvestFieldInventoryItemData(HarvestFieldInventoryItemDataScript harvestFieldInventoryItemData)
	{
		HarvestFieldInventoryItemList.Remove(harvestFieldInventoryItemData);

		SaveAppStorageHarvestFieldInventoryData();
	}


	public  void LoadInstallHarvestFieldInventoryData()
 	{

		TextAsset textAsset = (TextAsset)Resources.Load(HarvestFieldDataFileName, typeof(TextAsset));

		HarvestFieldInventoryItemList = new  List<HarvestFieldInventoryItemDataScript>(JsonReader.Deserialize<HarvestFieldInventoryItemDataScript[]>(textAsset.text));

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< HarvestFieldInventoryItemList.Count ;i++)
		{
			HarvestFieldInventoryItemList[i].PrintHarvestFieldInventoryItemData();
		}

	}
 
	public void SaveInstallHarvestFieldInventoryData()
	{
		//You need find file location 
		//Because application data  path it's in main bundle
		string filePath = Application.dataPath+"/Resources/" + HarvestFieldDataFileName + ".txt";

		Debug.Log(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< HarvestFieldInventoryItemList.Count ;i++)
		{
			HarvestFieldInventoryItemList[i].PrintHarvestFieldInventoryItemData();
		}

		//Saved data
		FileHelper.WriteJsonFile<HarvestFieldInventoryItemDataScript>(filePath, HarvestFieldInventoryItemList);

	}
 
	public void ClearInstallHarvestFieldInventoryData()
 	{
		HarvestFieldInventoryItemList.Clear();
		SaveInstallHarvestFieldInventoryData();
	}


	public  void LoadAppStorageHarvestFieldInventoryData()
 	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + HarvestFieldDataFileName + ".txt";

		Debug.Log(filePath);

		if(!File.Exists(filePath))
		{
			return;
		}
	  
		HarvestFieldInventoryItemList = FileHelper.ReadJsonFile<HarvestFieldInventoryItemDataScript>(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< HarvestFieldInventoryItemList.Count ;i++)
		{
			HarvestFieldInventoryItemList[i].PrintHarvestFieldInventoryItemData();
		}
	}
 
	public void SaveAppStorageHarvestFieldInventoryData()
	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + HarvestFieldDataFileName + ".txt";

		Debug.Log(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< HarvestFieldInventoryItemList.Count ;i++)
		{
			HarvestFieldInventoryItemList[i].PrintHarvestFieldInventoryItemData();
		}
		
		//Saved data
		FileHelper.WriteJsonFile<HarvestFieldInventoryItemDataScript>(filePath, HarvestFieldInventoryItemList);

	}
 
	public void ClearAppStorageHarvestFieldInventoryData()
 	{
		HarvestFieldInventoryItemList.Clear();
		SaveAppStorageHarvestFieldInventoryData();
	}
 
	//************ Save/Load HarvestFieldInventoryData End ***************//

 

	//************ Save/Load CropInventoryData ***************//

	public void AddCropInventoryItemData(CropInventoryItemDataScript cropInventoryItemData)
	{
		CropInventoryItemList.Add(cropInventoryItemData);

		SaveInstallCropInventoryData();
	}

 	public void RemoveCropInventoryItemData(CropInventoryItemDataScript cropInventoryItemData)
	{
		CropInventoryItemList.Remove(cropInventoryItemData);

		SaveInstallCropInventoryData();
	}
   

	public  void LoadInstallCropInventoryData()
 	{
		//Textasset method usefull and simple
		//and work in all build platform 
		//and load(text/csv/json/byte etc)
		TextAsset textAsset = (TextAsset)Resources.Load(CropInventoryDataFileName, typeof(TextAsset));

		if(textAsset != null)
		{
			//Load json readed from txt.file to list
			CropInventoryItemList = new  List<CropInventoryItemDataScript>(JsonReader.Deserialize<CropInventoryItemDataScript[]>(textAsset.text));

			//Debug only print datas readed from file
			// only for debug few datas saved for spead and memory savings
			for(int i=0; i< CropInventoryItemList.Count ;i++)
			{
				CropInventoryItemList[i].PrintCropInventoryItemData();
			}
		}
 
	}
 
	public void SaveInstallCropInventoryData()
	{
		//You need find file location 
		//Because application data  path it's in main bundle
		string filePath = Application.dataPath+"/Resources/" + CropInventoryDataFileName + ".txt";

		Debug.Log("Save " + filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CropInventoryItemList.Count ;i++)
		{
			CropInventoryItemList[i].PrintCropInventoryItemData();
		}

		//Saved data
		FileHelper.WriteJsonFile<CropInventoryItemDataScript>(filePath, CropInventoryItemList);

	}
 
	public void ClearInstallCropInventoryItemData()
 	{
		CropInventoryItemList.Clear();

		SaveInstallCropInventoryData();
	}
 
 
 

	public  void LoadAppStorageCropInventoryData()
 	{	
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + CropInventoryDataFileName + ".json";

		if(!File.Exists(filePath))
		{
			return;
		}
 
		CropInventoryItemList = FileHelper.ReadJsonFile<CropInventoryItemDataScript>(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CropInventoryItemList.Count ;i++)
		{
			CropInventoryItemList[i].PrintCropInventoryItemData();
		}
	
	}
 
	public void SaveAppStorageCropInventoryData()
	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + CropInventoryDataFileName + ".json";

		Debug.Log(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CropInventoryItemList.Count ;i++)
		{
			CropInventoryItemList[i].PrintCropInventoryItemData();
		}
		
		//Saved data
		FileHelper.WriteJsonFile<CropInventoryItemDataScript>(filePath, CropInventoryItemList);

	}
 
 

	//************ Save/Load MachineInventoryData ***************//

	public void AddInstallMachineInventoryItemData(MachineInventoryItemDataScript machineInventoryItemData)
	{
		MachineInventoryItemList.Add(machineInventoryItemData);

		SaveInstallMachineInventoryData();
	}

 	public void RemoveInstallMachineInventoryItemData(MachineInventoryItemDataScript machineInventoryItemData)
	{
		MachineInventoryItemList.Remove(machineInventoryItemData);

		SaveInstallMachineInventoryData();
	}

	
	public void AddAppStorageMachineInventoryItemData(MachineInventoryItemDataScript machineInventoryItemData)
	{
		MachineInventoryItemList.Add(machineInventoryItemData);

		SaveAppStorageMachineInventoryData();
	}

  	public void RemoveAppStorageMachineInventoryItemData(MachineInventoryItemDataScript machineInventoryItemData)
	{
		MachineInventoryItemList.Remove(machineInventoryItemData);

		SaveAppStorageMachineInventoryData();
	}



	public  void LoadInstallMachineInventoryData()
 	{
		//Textasset method usefull and simple
		//and work in all build platform 
		//and load(text/csv/json/byte etc)
		TextAsset textAsset = (TextAsset)Resources.Load(MachineInventoryDataFileName, typeof(TextAsset));

		if(textAsset != null)
		{
			//Load json readed from txt.file to list
			MachineInventoryItemList = new  List<MachineInventoryItemDataScript>(JsonReader.Deserialize<MachineInventoryItemDataScript[]>(textAsset.text));

			//Debug only print datas readed from file
			// only for debug few datas saved for spead and memory savings
			for(int i=0; i< MachineInventoryItemList.Count ;i++)
			{
				MachineInventoryItemList[i].PrintMachineInventoryItemData();
			}
		}
 
	}
 
	public void SaveInstallMachineInventoryData()
	{
		//You need find file location 
		//Because application data  path it's in main bundle
		string filePath = Application.dataPath+"/Resources/" + MachineInventoryDataFileName + ".txt";

		Debug.Log(filePath);
		
		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< MachineInventoryItemList.Count ;i++)
		{
			MachineInventoryItemList[i].PrintMachineInventoryItemData();
		}

		//Saved data
		FileHelper.WriteJsonFile<MachineInventoryItemDataScript>(filePath, MachineInventoryItemList);

	}
	
	public void ClearInstallMachineInventoryData()
 	{
		MachineInventoryItemList.Clear();

		SaveInstallMachineInventoryData();
	}
	
	
	public  void LoadAppStorageMachineInventoryData()
 	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + MachineInventoryDataFileName + ".json";

		if(!File.Exists(filePath))
		{
			return;
		}
 
		MachineInventoryItemList = FileHelper.ReadJsonFile<MachineInventoryItemDataScript>(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< MachineInventoryItemList.Count ;i++)
		{
			MachineInventoryItemList[i].PrintMachineInventoryItemData();
		}
	}
 
	public void SaveAppStorageMachineInventoryData()
	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + MachineInventoryDataFileName + ".json";

		Debug.Log(filePath);
		
		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< MachineInventoryItemList.Count ;i++)
		{
			MachineInventoryItemList[i].PrintMachineInventoryItemData();
		}

		//Saved data
		FileHelper.WriteJsonFile<MachineInventoryItemDataScript>(filePath, MachineInventoryItemList);

	}

	public void ClearAppStorageMachineInventoryData()
 	{
		MachineInventoryItemList.Clear();

		SaveAppStorageMachineInventoryData();
	}


	//************ Save/Load CustomerInventoryData ***************//

	public void AddCustomerInventoryItemData(CustomerInventoryItemDataScript customerInventoryItemData)
	{
		CustomerInventoryItemList.Add(customerInventoryItemData);

		SaveInstallCustomerInventoryData();
	}

 	public void RemoveCustomerInventoryItemData(CustomerInventoryItemDataScript customerInventoryItemData)
	{
		CustomerInventoryItemList.Remove(customerInventoryItemData);

		SaveInstallCustomerInventoryData();
	}
 
 

	public  void LoadInstallCustomerInventoryData()
 	{
		//Textasset method usefull and simple
		//and work in all build platform 
		//and load(text/csv/json/byte etc)
		TextAsset textAsset = (TextAsset)Resources.Load(CustomerInventoryDataFileName, typeof(TextAsset));

		if(textAsset != null)
		{
			//Load json readed from txt.file to list
			CustomerInventoryItemList = new  List<CustomerInventoryItemDataScript>(JsonReader.Deserialize<CustomerInventoryItemDataScript[]>(textAsset.text));

			//Debug only print datas readed from file
			// only for debug few datas saved for spead and memory savings
			for(int i=0; i< CustomerInventoryItemList.Count ;i++)
			{
				CustomerInventoryItemList[i].PrintCustomerInventoryItemData();
			}
		}
 
	}
 
	public void SaveInstallCustomerInventoryData()
	{
		//You need find file location 
		//Because application data  path it's in main bundle
		string filePath = Application.dataPath+"/Resources/" + CustomerInventoryDataFileName + ".txt";

		Debug.Log(filePath);
		
		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerInventoryItemList.Count ;i++)
		{
			CustomerInventoryItemList[i].PrintCustomerInventoryItemData();
		}

		//Saved data
		FileHelper.WriteJsonFile<CustomerInventoryItemDataScript>(filePath, CustomerInventoryItemList);

	}
 
	public void ClearInstallCustomerInventoryData()
 	{
		CustomerInventoryItemList.Clear();

		SaveInstallCustomerInventoryData();
	}
   

	public  void LoadAppStorageCustomerInventoryData()
 	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + CustomerInventoryDataFileName + ".json";

		if(!File.Exists(filePath))
		{
			return;
		}
 
		CustomerInventoryItemList = FileHelper.ReadJsonFile<CustomerInventoryItemDataScript>(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerInventoryItemList.Count ;i++)
		{
			CustomerInventoryItemList[i].PrintCustomerInventoryItemData();
		}
	}
 
 
	public void SaveAppStorageCustomerInventoryData()
	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + CustomerInventoryDataFileName + ".json";

		Debug.Log(filePath);
		
		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerInventoryItemList.Count ;i++)
		{
			CustomerInventoryItemList[i].PrintCustomerInventoryItemData();
		}

		//Saved data
		FileHelper.WriteJsonFile<CustomerInventoryItemDataScript>(filePath, CustomerInventoryItemList);

	}
	
	
 
	//************ Save/Load CustomerOffersData ***************//

	public void AddInstallCustomerOffersItemData(CustomerOffersDataScript customerOffersData)
	{
		CustomerOffersList.Add(customerOffersData);

		SaveInstallCustomerOffersData();
	}

 	public void RemoveInstallCustomerOffersItemData(CustomerOffersDataScript customerOffersData)
	{
		CustomerOffersList.Remove(customerOffersData);

		SaveInstallCustomerOffersData();
	}
 
	public void AddAppStorageCustomerOffersItemData(CustomerOffersDataScript customerOffersData)
	{
		CustomerOffersList.Add(customerOffersData);

		SaveAppStorageCustomerOffersData();
	}

  	public void RemoveAppStorageCustomerOffersItemData(CustomerOffersDataScript customerOffersData)
	{
		CustomerOffersList.Remove(customerOffersData);

		SaveAppStorageCustomerOffersData();
	}
 

	public  void LoadInstallCustomerOffersData()
 	{
		//Textasset method usefull and simple
		//and work in all build platform 
		//and load(text/csv/json/byte etc)
		TextAsset textAsset = (TextAsset)Resources.Load(CustomerOffersDataFileName, typeof(TextAsset));

		//Load json readed from txt.file to list
		CustomerOffersList = new  List<CustomerOffersDataScript>(JsonReader.Deserialize<CustomerOffersDataScript[]>(textAsset.text));
		 
	 	//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerOffersList.Count ;i++)
		{
			CustomerOffersList[i].PrintCustomerOffersData();
		}
	}
   



	public void SaveInstallCustomerOffersData()
	{
		//You need find file location 
		//Because application data  path it's in main bundle
		string filePath = Application.dataPath+"/Resources/" + CustomerOffersDataFileName + ".txt";

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerOffersList.Count ;i++)
		{
			CustomerOffersList[i].PrintCustomerOffersData();
		}

		//Saved data
		FileHelper.WriteJsonFile<CustomerOffersDataScript>(filePath, CustomerOffersList);

	}
 
	public void ClearInstallCustomerOffersData()
 	{
		CustomerOffersList.Clear();

		SaveInstallCustomerOffersData();
	}
   

	public  void LoadAppStorageCustomerOffersData()
 	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + CustomerOffersDataFileName + ".txt";

		Debug.Log(filePath);

		CustomerOffersList = FileHelper.ReadJsonFile<CustomerOffersDataScript>(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerOffersList.Count ;i++)
		{
			CustomerOffersList[i].PrintCustomerOffersData();
		}
	}
 
	public void SaveAppStorageCustomerOffersData()
	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + CustomerOffersDataFileName + ".txt";

		Debug.Log(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< CustomerOffersList.Count ;i++)
		{
			CustomerOffersList[i].PrintCustomerOffersData();
		}
		
		//Saved data
		FileHelper.WriteJsonFile<CustomerOffersDataScript>(filePath, CustomerOffersList);

	}
 
	public void ClearAppStorageCustomerOffersData()
 	{
		CustomerOffersList.Clear();

		SaveAppStorageCustomerOffersData();
	}
 
	//************ Save/Load CustomerOffersData End ***************//

 
 

	//************ Save/Load PlaneOffersData ***************//

	public void AddInstallPlaneOffersItemData(PlaneOffersItemDataScript planeOffersData)
	{
		PlaneOffersList.Add(planeOffersData);

		SaveInstallPlaneOffersData();
	}

 	public void RemoveInstallPlaneOffersItemData(PlaneOffersItemDataScript planeOffersData)
	{
		PlaneOffersList.Remove(planeOffersData);

		SaveInstallPlaneOffersData();
	}
 
	
	
	public void AddAppStoragePlaneOffersItemData(PlaneOffersItemDataScript planeOffersData)
	{
		PlaneOffersList.Add(planeOffersData);

		SaveAppStoragePlaneOffersData();
	}

  	public void RemoveAppStoragePlaneOffersItemData(PlaneOffersItemDataScript planeOffersData)
	{
		PlaneOffersList.Remove(planeOffersData);

		SaveAppStoragePlaneOffersData();
	}
 

	public  void LoadInstallPlaneOffersData()
 	{
		//Textasset method usefull and simple
		//and work in all build platform 
		//and load(text/csv/json/byte etc)
		TextAsset textAsset = (TextAsset)Resources.Load(PlaneOffersDataFileName, typeof(TextAsset));

		//Load json readed from txt.file to list
		PlaneOffersList = new  List<PlaneOffersItemDataScript>(JsonReader.Deserialize<PlaneOffersItemDataScript[]>(textAsset.text));

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< PlaneOffersList.Count ;i++)
		{
			PlaneOffersList[i].PrintPlaneOffersData();
		}
	}
   
	public void SaveInstallPlaneOffersData()
	{
		//You need find file location 
		//Because application data  path it's in main bundle
		string filePath = Application.dataPath+"/Resources/" + PlaneOffersDataFileName + ".txt";

		Debug.Log(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< PlaneOffersList.Count ;i++)
		{
		  PlaneOffersList[i].PrintPlaneOffersData();
		}

		//Saved data
		FileHelper.WriteJsonFile<PlaneOffersItemDataScript>(filePath, PlaneOffersList);

	}
 
	public void ClearInstallPlaneOffersData()
 	{
		PlaneOffersList.Clear();

		SaveInstallPlaneOffersData();
	}
   
	public  void LoadAppStoragePlaneOffersData()
 	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath +  "/" + PlaneOffersDataFileName + ".txt";

		Debug.Log(filePath);

		PlaneOffersList = FileHelper.ReadJsonFile<PlaneOffersItemDataScript>(filePath);

		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< PlaneOffersList.Count ;i++)
		{
			PlaneOffersList[i].PrintPlaneOffersData();
		}
	}
 
	public void SaveAppStoragePlaneOffersData()
	{
		//You need find file location in documents// from internet// save game data etc
		string filePath = Application.persistentDataPath + "/" + PlaneOffersDataFileName + ".txt";
		Debug.Log(filePath);
		//Debug only print datas readed from file
		// only for debug few datas saved for spead and memory savings
		for(int i=0; i< PlaneOffersList.Count ;i++)
		{
			PlaneOffersList[i].PrintPlaneOffersData();
		}
		
		//Saved data
		FileHelper.WriteJsonFile<PlaneOffersItemDataScript>(filePath, PlaneOffersList);

	}
 
	public void ClearAppStoragePlaneOffersData()
 	{
		PlaneOffersList.Clear();

		SaveAppStoragePlaneOffersData();
	}
 

 
	//Load Offers datas from XML. File


	//Load CustomerOffersDataScript from XML
	internal void LoadInstallCustomerOffersXMLData()
	{
		
		string textPath   = "Offers";
		 
		TextAsset textAsset = (TextAsset)Resources.Load(textPath, typeof(TextAsset));

		if(textAsset == null)
		{
			return;
		}

		CustomerOffersList.Clear();
	
		string xmlTextLine = textAsset.text;

		//Load xml data from file
		XmlDocument xml = new  XmlDocument();
		xml.XmlResolver = null;
	 	xml.LoadXml(xmlTextLine);
		
		XmlNodeList xmlNewsList = xml.GetElementsByTagName("offer");

		foreach (XmlNode xmlNode in xmlNewsList)
		{
	 		XmlNodeList xmlNewsItemList = xmlNode.ChildNodes;

			CustomerOffersDataScript customerOffersData = new CustomerOffersDataScript();
	 		 
	 		foreach (XmlNode xmlNewsItem in xmlNewsItemList)
	 		{
				if(xmlNewsItem.Name == "level")
				{
					customerOffersData.Level = int.Parse(xmlNewsItem.InnerText);
				}
				else if(xmlNewsItem.Name == "item")
				{
					customerOffersData.ItemName = xmlNewsItem.InnerText;
				}
				else if(xmlNewsItem.Name == "amount")
				{
					customerOffersData.ItemAmount = int.Parse(xmlNewsItem.InnerText);
				}
				else if(xmlNewsItem.Name == "price")
				{
					customerOffersData.Price = int.Parse(xmlNewsItem.InnerText);
				}
				else if(xmlNewsItem.Name == "exp")
				{
					customerOffersData.Experience = int.Parse(xmlNewsItem.InnerText);
				}
				else if(xmlNewsItem.Name == "iconname")
				{
					customerOffersData.ItemIcon = xmlNewsItem.InnerText;
				}
	 		}

			customerOffersData.PayInDiamonds = 0;

			customerOffersData.PlayerInventoryItemReferenceIndex = GetInventoryItemIndexFromName(customerOffersData.ItemName);

			GameAppManagerScript.Instance.GameInventoryManager.CustomerOffersList.Add(customerOffersData);
		}

	}


	//************ Save/Load PlaneOffersStateData ***************//

	internal void SaveAppStoragePlaneOffersStateData()
	{
		string filePath = Application.persistentDataPath + "/" + PlaneOffersStateFileName + ".json";

		//Saved data
		FileHelper.WriteJsonFile<PlaneOffersItemStateScript>(filePath, PlaneOffersStateList);

		Debug.Log(PlaneOffersStateList.Count);
	}

	public void LoadAppStoragePlaneOffersStateData()
	{
		string filePath = Application.persistentDataPath + "/" + PlaneOffersStateFileName + ".json";

		if(!File.Exists(filePath))
		{
			return;
		}

		PlaneOffersStateList = FileHelper.ReadJsonFile<PlaneOffersItemStateScript>(filePath);

		Debug.Log("Load " + filePath + " " + PlaneOffersStateList.Count);
	}

	public void ClearAppStoragePlaneOffersStateData()
	{
		string filePath = Application.persistentDataPath + "/" + PlaneOffersStateFileName + ".json";

		if(!File.Exists(filePath))
		{
			return;
		}

		File.Delete(filePath);
	}


	//Load PlaneOffersItemDataScript from XML
	internal void LoadInstallPlaneOffersXMLData()
	{
		string textPath   = "OffersPlane";

		TextAsset textAsset = (TextAsset)Resources.Load(textPath, typeof(TextAsset));

		if(textAsset == null)
		{
			return;
		}

		PlaneOffersList.Clear();

		string xmlTextLine = textAsset.text;

		//Load xml data from file
		XmlDocument xml = new  XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlTextLine);

		XmlNodeList xmlPlaneList = xml.GetElementsByTagName("plane");

		foreach (XmlNode xmlNode in xmlPlaneList)
		{
			PlaneOffersItemDataScript planeOffersData = new PlaneOffersItemDataScript();

			planeOffersData.Level = int.Parse(xmlNode["level"].InnerText);

			for(int i = 1; i < 7; i++)
			{
				string itemName = xmlNode["item" + i.ToString()].InnerText;

				int itemAmount = int.Parse(xmlNode["amount" + i.ToString()].InnerText);

				if(itemName != string.Empty)
				{
					planeOffersData.PlaneOffersInfoList.Add(new PlaneOfferInfoDataScript(itemAmount, GetInventoryItemIndexFromName(itemName)));
				}
			}

			planeOffersData.Price = int.Parse(xmlNode["price"].InnerText);

			planeOffersData.Experience = int.Parse(xmlNode["exp"].InnerText);

			GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList.Add(planeOffersData);
		}
	}


	private int GetInventoryItemIndexFromName(string playerInvenItemName)
	{
		for(int i = 0; i < GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList.Count; i++)
		{
			if(GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[i].ItemName.ToLower().Replace(" ", string.Empty) == playerInvenItemName.ToLower().Replace(" ", string.Empty))
			{
				return i;
			}
		}

		Debug.Log("GetInventoryItemIndexFromName Error ");

		return 0;
	}


	internal int GetRandomPlaneOfferDataIndex()
	{
		int offerIndex = 0;

		int availableCount = 0;

		for(int i = 0; i < GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList.Count; i++)
		{
			if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[i].Level <= GameAppManagerScript.Instance.GamePlayerManager.PlayerStats.Level)
			{
				availableCount++;
			}
		}

		if(availableCount != 0)
		{
			int randomIndex = UnityEngine.Random.Range(0, availableCount);

			int counter = 0;

			offerIndex = 0;

			for(int i = 0; i < GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList.Count; i++)
			{
				if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[i].Level <= GameAppManagerScript.Instance.GamePlayerManager.PlayerStats.Level)
				{
					if(counter == randomIndex)
					{
						offerIndex = i;
						break;
					}

					counter++;
				}
			}
		}
		else
		{
			offerIndex = 0;
		}

		return offerIndex;
	}


	internal int GetCropInventoryItemIndexFromOldName(string oldName)
	{
		for(int i = 0; i < CropInventoryItemList.Count; i++)
		{
			string itemName = CropInventoryItemList[i].ItemName;

			itemName = GameAppManagerScript.Instance.GamePlayerManager.ConvertNewInvenItemNameToOldName(itemName);

			if(itemName == oldName)
			{
				return i;
			}
		}

		Debug.Log("\t GetCropInventoryItemIndexFromOldName Error" + oldName + " ");

		return -1;
	}
 

}
