/*
 * Base for slot items: Init names the object after stat.strKey, draws that sprite from the shared
 * atlas at 92 by 92 and centers it. Subclasses set stat before calling base Init.
 */
using UnityEngine;

public abstract class Props : MonoBehaviour {
	public abstract PropsType PType(); 
	public StatProps stat = new StatProps();
	private const float scale_x = 92;
	private const float scale_y = 92;
	protected UISprite mSprite;

	public virtual void Init () {
		mSprite = gameObject.GetComponent<UISprite>();
		if(mSprite == null) {
			mSprite = gameObject.AddComponent<UISprite>();
		}
		name = stat.strKey;
		
		mSprite.atlas = PropsCtrl.self.propsAtlasPrefab;
		
		transform.localScale = new Vector3(scale_x,scale_y,1);
		mSprite.spriteName = stat.strKey;
		SetPosition();
		
	}
	
	/// <summary>
	/// Needs mSprite, which Init sets.
	/// </summary>
	public virtual void SetPosition() {
		transform.localPosition = new Vector3(0.0f,0.0f,-0.5f);
		mSprite.UpdateUVs(true);
		mSprite.depth = 20;
	}
}
