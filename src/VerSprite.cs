/*
 * Keeps the sprite's atlas set to the current edition's atlas, applied at Start and again on every
 * later enable.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class VerSprite : MonoBehaviour
{
	private VersionsManager mManager;

	public string spriteName;

	bool mStarted = false;

	VersionsManager verManager
	{
		get
		{
			if (!mManager)
			{
				mManager = VersionsManager.instance;
			}

			return mManager;
		}
	}

	void OnEnable ()
	{
		if (mStarted && verManager != null)
			Localize();
	}

	void Start() { mStarted = true; if (verManager) Localize(); }

	/// <summary>
	/// Localize the widget on start.
	/// </summary>

	void Localize ()
	{
		UISprite sp = GetComponent<UISprite>();

	

		// The atlas is assigned only on change, so it is not reset when it already matches.
		if (sp.atlas != verManager.currentAtlas) 
			sp.atlas = verManager.currentAtlas;
 
	}
}
