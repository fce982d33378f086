/*
 * Persistent singleton that holds the chosen game edition and returns that edition's atlas.
 */
using UnityEngine;

public class VersionsManager : MonoBehaviour {

	public VersionType version;
	public UIAtlas atlasCZ;
	public UIAtlas atlasTVZ;
	private static VersionsManager mInstance = null;

	public UIAtlas currentAtlas
	{
		get{
			// atlasCZ is returned for any version not listed below.
			UIAtlas atlas = atlasCZ;
			switch(version)
			{
			case VersionType.ChineseZombies :
				atlas = atlasCZ;
				break;
			case VersionType.TaoistVsZombies :
				atlas = atlasTVZ;
				break;
			}
			return atlas;
		}
	}

	public static VersionsManager instance
	{
		get{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(VersionsManager)) as VersionsManager;
				
				if (mInstance == null)
				{
					// With none in the scene, an empty manager is created and kept across scene
					// loads.
					GameObject go = new GameObject("_VersionManager");
					DontDestroyOnLoad(go);
					
					mInstance = go.AddComponent<VersionsManager>();
				}
			}
			return mInstance;
		}
	
	}

	// Use this for initialization
	void Awake () {
		// The first manager to wake is kept, and later duplicates destroy their game objects.
		if (mInstance == null)
		{
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (mInstance != this)
		{
			Destroy(gameObject);
		}

	}
	

}
