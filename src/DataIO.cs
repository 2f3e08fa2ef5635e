/*
 * Buffers int and string values in two static dictionaries and writes them to PlayerPrefs only
 * when DataSave runs. ReadDataInt and ReadDataStr read PlayerPrefs directly and skip the buffer,
 * so a value added but not yet saved is not returned by them.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataIO  {

	private static Dictionary<string,int> DataInt = new Dictionary<string, int>();
	private static Dictionary<string,string> DataStr = new Dictionary<string, string>();
	
	public static void AddInt(string key,int value)
	{
		if(key != string.Empty && key != null){
			// An existing key is overwritten, so adding the same key twice keeps only the last
			// value.
			if(DataInt.ContainsKey(key)){
				DataInt[key] = value;
			}else{
				DataInt.Add(key,value);
			}
		}
	}
	
	public static void AddStr(string key,string str)
	{
		if(key != string.Empty && str != null){
			if(DataStr.ContainsKey(key)){
				DataStr[key] = str;
			}else{
				DataStr.Add(key,str);
			}
		}
	}
	
	public static void DataDel(string key,DataType type)
	{
		if(type == DataType.Int){
			DataInt.Remove(key);
		}else if(type == DataType.Str){
			DataStr.Remove(key);
		}
	}
	
	/// <summary>
	/// Empties only the in-memory buffer; values already written to PlayerPrefs stay stored.
	/// </summary>
	public static void DelAll()
	{
		DataInt.Clear();
		DataStr.Clear();
	}
	
	public static void DataSave()
	{
		foreach(string key in DataInt.Keys){
			PlayerPrefs.SetInt(key,DataInt[key]);
		}
		
		foreach(string key in DataStr.Keys){
			PlayerPrefs.SetString(key,DataStr[key]);
		}
		
		PlayerPrefs.Save();
	}
	
	public static int ReadDataInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}
	
	public static string ReadDataStr(string key)
	{
		return PlayerPrefs.GetString(key);
	}
}

public enum DataType
{
	Int, Str
}
