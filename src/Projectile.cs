using UnityEngine;

/// <summary>
/// Projectile : 弹丸|投射物
/// </summary>
public abstract class Projectile : MonoBehaviour {
	
	public bool isMove = true;
	/// <summary>
	/// The speed.移速
	/// </summary>
	public float speed = 10f;
	/// <summary>
	/// The destory time.
	/// </summary>
	public float destoryTime = 5f;
	/// <summary>
	/// The radius.
	/// </summary>
	public float radius = 0.25f;

	protected bool isInit = false;

	/// <summary>
	/// The parent.
	/// </summary>
	[System.NonSerialized]
	public LifeBody parent;

	/// <summary>
	/// The target.
	/// </summary>
	[System.NonSerialized]
	public LifeBody target;

	public PropertiesLifeBody baseStat;
	
	#region MonoBehaviour

	private void Update() {
		if (!isInit)
			return ;
		Move ();
		ColliderEvent ();
	}

	#endregion

	#region Normal Method
	
	/// <summary>
	/// Move this instance.
	/// </summary>
	protected virtual void Move() {
		if (isMove) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
	
	protected virtual void OnDrawGizmosSelected() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, radius);
	}

	/// <summary>
	/// Colliders the event.
	/// </summary>
	protected abstract void ColliderEvent();

	/// <summary>
	/// Init the specified parent and t.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="t">T.</param>
	public virtual void Init(LifeBody parent, LifeBody t) {
		target = t;
		LookAtTarget (t.transform.position);
		baseStat = parent.baseStat.Copy ();
		radius = baseStat.ATKRange;
		this.parent = parent;
		
		isInit = true;
		Destroy (gameObject, destoryTime);
	}

	protected virtual void SendMessageToTarget() {
		if (target != null) {
			Enemy enemy = target.GetComponent<Enemy>();
			if (baseStat.force > 0)
				enemy.AddForce(transform.position, baseStat.force);
			target.UnderAttackByPro(this);
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Adds the hit effect.
	/// </summary>
	/// <param name="effect">Effect.</param>
	/// <param name="time">Time.</param>
	protected virtual void AddHitEffect(GameObject effect, float time = 1.0f) {
		AddHitEffect (effect, transform.position, time);
	}

	protected virtual void AddHitEffect(GameObject effect, Vector3 pos, float delTime = 1.0f) {
		GameObject effectGO = KMTools.AddGameObj (ProjectileCtrl.self.gameObject, effect, false, false);
		effectGO.transform.position = pos;
		effectGO.transform.parent = EffectCtrl.self;
		Destroy(effectGO, delTime);
	}

	#endregion
	protected virtual void LookAtTarget(Vector3 pos) {
		pos.y = transform.position.y;
		transform.LookAt(pos);
	}
}
