/*
 * Reads and writes whole text files and converts them to and from JSON with JsonFx. The JSON
 * methods are built on ReadStringFromFile and WriteStringToFile: the list methods treat the file
 * as a JSON array of T, and the SO methods treat it as one T. I/O errors do not reach the caller.
 * A failed read gives an empty string, and a failed write is only logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;
using UnityEngine;

public class FileHelperScript
{
    public string ReadStringFromFile(string fileName)
    {
		try
		{
			using (StreamReader sr = new StreamReader(fileName))
			{
				string temp = sr.ReadToEnd ();
				sr.Close ();
				return temp;
			}
		}
		catch
		{
			// Any read failure, such as a missing file, bad path or denied access, ends here.
			// Callers therefore cannot tell a missing file from an empty one.
			return string.Empty;
		}
        
    }

    public void WriteStringToFile(string content, string fileName)
    {
        try
        {
	        using (StreamWriter sw = new StreamWriter(fileName))
	        {
	            sw.Write(content);
	            sw.Flush();
	            sw.Close();
	        }
        }   
        catch (Exception e)
        {
            // The exception is logged with the path and the full content and is not rethrown, so
            // the caller gets no signal that the write failed.
            Debug.Log("WriteStringToFile: Failed: " + e + " " + fileName + " \n content: " + content);
        }
    }

    public List<T> ReadJsonFile<T>(string fileName)
    {
        string jsonString = ReadStringFromFile(fileName);
        if (jsonString == null)
        {
            jsonString = string.Empty;
        }

        // The file must hold a JSON array. A null result becomes an empty list below, so callers
        // always get a list.
        T[] jsonObjects = JsonReader.Deserialize<T[]>(jsonString);
        if (jsonObjects == null)
        {
            return new List<T>();
        }

        return new List<T>(jsonObjects);
    }

    public T ReadJsonFileSO<T>(string fileName)
    {
        string jsonString = ReadStringFromFile(fileName);
        if (jsonString == null)
        {
            jsonString = string.Empty;
        }
        return JsonReader.Deserialize<T>(jsonString);
    }

    public void WriteJsonFile<T>(string fileName, List<T> jsonObjectList)
    {
        // A null list is written as an empty list, so the file holds an empty JSON array instead
        // of null.
        if (jsonObjectList == null)
        {
            jsonObjectList = new List<T>();
        }

        string jsonString = JsonWriter.Serialize(jsonObjectList);

        WriteStringToFile(jsonString, fileName);        
    }

    public void WriteJsonFileSO<T>(string fileName, T jsonObject)
    {
        string jsonString = JsonWriter.Serialize(jsonObject);

        WriteStringToFile(jsonString, fileName);
    }
}
