/*
 * Shared helpers: child objects made new or cloned from prefabs, NGUI-style activation, parent
 * lookup, percent rolls, rounding, and the save encryption. A clone's reset flags put its local
 * position, rotation or scale to zero, identity or one under the parent; an unset flag keeps the
 * prefab's own local value. Scale is kept unless asked.
 */
using UnityEngine;

public static class KMTools {

	/// <summary>
	/// A new empty child; reset puts it at the parent's origin, otherwise it keeps its world place,
	/// the world origin.
	/// </summary>
	public static GameObject AddGameObj(GameObject parent, bool reset)
	{
		GameObject go = new GameObject();
		Transform t = go.transform;
		t.parent = parent.transform;
		if(reset) {
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}
		return go;
	}

	public static GameObject AddGameObj(GameObject parent, GameObject prefab, bool resetPos = true, bool resetRot = true)
	{
		return Clone(parent, prefab, resetPos, resetRot, false);
	}

	static GameObject Clone(GameObject parent, GameObject prefab, bool resetPos, bool resetRot, bool resetScale)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		Transform p = prefab.transform;
		t.parent = parent == null ? null : parent.transform;
		t.localPosition = resetPos ? Vector3.zero : p.localPosition;
		t.localRotation = resetRot ? Quaternion.identity : p.localRotation;
		t.localScale = resetScale ? Vector3.one : p.localScale;
		return go;
	}

	/// <summary>
	/// A new child object holding a new T.
	/// </summary>
	public static T AddChild<T>(GameObject parent, bool reset) where T : Component
	{
		return AddGameObj(parent, reset).AddComponent<T>();
	}

	/// <summary>
	/// Clones prefab's object under parent and returns the clone's T.
	/// </summary>
	public static T AddChild<T>(GameObject parent, T prefab, bool resetPos = true, bool resetRot = true, bool resetScale = false) where T : Component
	{
		return Clone(parent, prefab.gameObject, resetPos, resetRot, resetScale).GetComponent<T>();
	}

	/// <summary>
	/// Activating also activates every child, as PropsCtrl.ShowInfoPanel (shows one child of a
	/// hidden panel) and BtnGoToPanel.hideLowPanel expect; deactivating touches go only.
	/// </summary>
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
		if(!state)
			return;
		foreach(Transform t in go.transform) {
			SetActive(t.gameObject, true);
		}
	}

	/// <summary>
	/// The first T on go or on one of its parents, or null.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for(Transform t = go.transform; t != null; t = t.parent) {
			T comp = t.GetComponent<T>();
			if(comp != null)
				return comp;
		}
		return null;
	}

	/// <summary>
	/// True in percent of the calls: 30 succeeds three times in ten.
	/// </summary>
	public static bool OddsByInt(int percent)
	{
		return Random.Range(0, 100) < percent;
	}

	public static float RoundToDecimal(float value, int places)
	{
		return (float)System.Math.Round(value, places);
	}

	/// <summary>
	/// AES with a key hashed from key; Base64 of a random IV followed by the cipher text.
	/// </summary>
	public static string Encrypt(string text, string key)
	{
		using(System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create()) {
			aes.Key = HashKey(key);
			byte[] iv = aes.IV;
			byte[] data = aes.EncryptCbc(System.Text.Encoding.UTF8.GetBytes(text), iv);
			byte[] all = new byte[iv.Length + data.Length];
			iv.CopyTo(all, 0);
			data.CopyTo(all, iv.Length);
			return System.Convert.ToBase64String(all);
		}
	}

	/// <summary>
	/// Null for empty, null or broken text.
	/// </summary>
	public static string Decrypt(string text, string key)
	{
		if(string.IsNullOrEmpty(text))
			return null;
		try {
			byte[] all = System.Convert.FromBase64String(text);
			using(System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create()) {
				aes.Key = HashKey(key);
				byte[] iv = new byte[16];
				System.Array.Copy(all, iv, 16);
				byte[] data = aes.DecryptCbc(new System.ReadOnlySpan<byte>(all, 16, all.Length - 16), iv);
				return System.Text.Encoding.UTF8.GetString(data);
			}
		} catch(System.Exception) {
			return null;
		}
	}

	static byte[] HashKey(string key)
	{
		return System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(key));
	}
}
