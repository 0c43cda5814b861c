/*
 * Converts objects to and from JSON with LitJson and stores them as PlayerPrefs strings.
 */
using UnityEngine;
using LitJson;

public class JsonHelper  {

	public static void saveAObjectToPref(string name,object obj)
	{
		string json = JsonMapper.ToJson (obj);
		PlayerPrefs.SetString (name, json);
	} 

	public static T getDataFromPref<T>(string name)
	{
		T data = JsonMapper.ToObject<T> (PlayerPrefs.GetString (name));
		return data;
	}

	public static T stringToObject<T>(string str)
	{
		Debug.Log (typeof(T).Name);
		return JsonMapper.ToObject<T> (str);
	}

	/// <summary>
	/// A gun saved under its name loads from PlayerPrefs; otherwise its default JSON comes from
	/// GUNDEFINE.INFO_GUN under the same key.
	/// </summary>
	public static GunUpgrade getGun(string name)
	{
		if (PlayerPrefs.HasKey (name)) {
			return JsonMapper.ToObject<GunUpgrade> (PlayerPrefs.GetString (name));
		} else {
			return JsonMapper.ToObject<GunUpgrade> (GUNDEFINE.INFO_GUN [name]);
		}
	}
}
