/*
 * Reads JSON: a table of rows from a text asset under Resources, or one object from a string.
 */
using JsonFx.Json;
using UnityEngine;

public static class ReadFileTool {

	/// <summary>
	/// The rows of the JSON array in the text asset at Resources/address.
	/// </summary>
	public static T[] AddressToClasses<T>(string address)
	{
		TextAsset asset = Resources.Load(address) as TextAsset;
		return JsonReader.Deserialize<T[]>(asset.text);
	}

	/// <summary>
	/// Null for null, empty or unreadable text, which the save loaders read as "no save".
	/// </summary>
	public static T JsonToClass<T>(string json) where T : class
	{
		if(string.IsNullOrEmpty(json))
			return null;
		try {
			return JsonReader.Deserialize<T>(json);
		} catch(System.Exception) {
			return null;
		}
	}
}
