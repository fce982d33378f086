using UnityEngine;

public abstract class LifeBody : MonoBehaviour {

	public CharState state;

	public Projectile projectilePre;//子弹预设

	protected bool isInit;

	[SerializeField]
	protected LifeBody attackTarget;

	/// <summary>
	/// The target layer.
	/// </summary>
	public int targetLM;

	public PropertiesLifeBody baseStat = new PropertiesLifeBody();
	
	/// <summary>
	/// 普通状态相关参数
	/// </summary>
	protected float waitTime = 0.5f;
	protected float paramTime = -5f;	
	private CharAnimation mAnim;

	private CharacterHUD mHUD;

//----------------------------------------------------------------------
	#region MonoBehaviour接口

	public CharAnimation charAnim {
		get {
			if (mAnim == null) {
				mAnim = GetComponentInChildren<CharAnimation> ();
			}
			return mAnim;
		}
	}

	public CharacterHUD charHUD {
		get
		{
			if(mHUD == null)
			{
				mHUD = GetComponent<CharacterHUD>();
			}
			return  mHUD;
		}
	}


	#endregion MonoBehaviour接口
	
//----------------------------------------------------------------------
	#region 方法

	/// <summary>
	/// Init this instance.
	/// </summary>
	protected virtual void Init() {
		if (charHUD != null)
			charHUD.InitHUD();
		isInit = true;
	}

	/// <summary>
	/// Update State
	/// </summary>
	protected abstract void UpdateState();

	/// <summary>
	/// Attack the specified waitTimeMultiple.
	/// </summary>
	/// <param name="waitTimeMultiple">Wait time multiple.</param>
	protected virtual void Attack(float waitTimeMultiple = 2f) {
		if (attackTarget == null) {
			state = CharState.Idle;
			return ;
		}
		LookAtTarget (attackTarget.transform.position);

		if (!projectilePre) {
			Projectile pro = KMTools.AddChild<Projectile>(gameObject, false);
			pro.Init(this, attackTarget);
		} else {
			Projectile pro = KMTools.AddChild<Projectile>(gameObject, projectilePre, true, false);
			pro.transform.parent = ProjectileCtrl.self;
			pro.Init(this, attackTarget);
		}
	}

	/// <summary>
	/// Cancels the invoke by under attack.
	/// </summary>
	protected virtual void CancelInvokeByUnderAttack() {

	}

	/// <summary>
	/// Stops the attack.
	/// </summary>
	protected virtual void StopAttack() {
		if (attackTarget) {
			Debug.Log ("stop");
		}
	}

	/// <summary>
	/// Moves to target.
	/// </summary>
	protected virtual void MoveToTarget() {
		LookAtTarget(attackTarget.transform.position);
	}

	/// <summary>
	/// Death the specified waitTime.
	/// </summary>
	/// <param name="deathTime">Wait time.</param>
	protected virtual void Death(float deathTime = 2f) {
		charHUD.DelHUD();
		Destroy(gameObject, deathTime);
		enabled = false;
	}

	/// <summary>
	/// Deals under-attack.
	/// </summary>
	/// <param name="atk">atk</param>
	protected virtual void UnderAttack(int atk, float hitRecover) {
		if (!isInit || state == CharState.Death)
			return;
		int result = atk - baseStat.DEF;
		if (result > 0)
			baseStat.HP -= result;
		else {
			baseStat.HP--;
			result = 1;
		}
		
		if (baseStat.HP <= 0)
		{
			state = CharState.Death;
			Death (1.6f);
		}
		charHUD.ShowUnderAttackHUD(result);
	}

	/// <summary>
	/// Unders the attack by pro.
	/// </summary>
	/// <param name="pro">投掷物.</param>
	public virtual void UnderAttackByPro(Projectile pro) {
		if (!isInit)
			return ;
		UnderAttack(pro.baseStat.ATK, pro.baseStat.hitRecover);
	}

	public virtual void UnderAttackByBody(LifeBody lb) {
		if (!isInit)
			return ;
		UnderAttack(lb.baseStat.ATK, lb.baseStat.hitRecover);
	}
	
	/// <summary>
	/// Highs the under attack.
	/// </summary>
	/// <param name="atk">ATK.</param>
	public virtual void HighUnderAttack(int atk, bool isAnimPause) {
		charHUD.DisplayHP(true);
		if (isAnimPause && charAnim != null) {
			charAnim.animation.Stop();
		}
		int result = atk - baseStat.DEF;
		if (result > 0)
			baseStat.HP -= result;
		else {
			baseStat.HP--;
			result = 1;
		}
		
		if (baseStat.HP <= 0)
		{
			Death(1.6f);
			state = CharState.Death;
		}
		charHUD.ShowUnderAttackHUD(result);
	}

	/// <summary>
	/// Statics the state event.
	/// </summary>
	/// <returns><c>true</c>, if state event was staticed, <c>false</c> otherwise.</returns>
	/// <param name="time">Time.</param>
	public virtual bool StaticStateEvent(float time) {
		paramTime = Time.time;
		waitTime = time;
		state = CharState.Static;
		CancelInvokeByUnderAttack();
		
		return true;
	}

	/// <summary>
	/// Looks at target.
	/// </summary>
	/// <param name="pos">Position.</param>
	protected virtual void LookAtTarget(Vector3 pos) {
		pos.y = transform.position.y;
		transform.LookAt(pos);
	}

	/// <summary>
	/// Adds the pro.
	/// </summary>
	/// <returns>The pro.</returns>
	/// <param name="posGO">Position G.</param>
	public virtual Projectile AddProjectile(GameObject posGO) {
		Projectile pro = KMTools.AddChild<Projectile>(posGO, projectilePre, true, true, false);
		pro.transform.parent = ProjectileCtrl.self;
		pro.Init(this, attackTarget);
		return pro;
	}
	
	/// <summary>
	/// Determines whether this instance is atk time.
	/// </summary>
	/// <returns><c>true</c> if this instance is atk time; otherwise, <c>false</c>.</returns>
	public virtual bool IsATKTime() {
		return Time.time >= baseStat.ATKInterval / baseStat.speedScale + paramTime;
	}

	/// <summary>
	/// Determines whether this instance is target time the specified t.
	/// </summary>
	/// <param name="t">T.</param>
	public bool IsTargetTime(float t) {
		return Time.time >= t + paramTime;
	}
	
	/// <summary>
	/// Determines whether this instance is in atk range.
	/// </summary>
	/// <returns><c>true</c> if this instance is in atk range; otherwise, <c>false</c>.</returns>
	public virtual bool IsInATKRange() {
		return baseStat.ATKRange > Vector3.Distance(transform.position, attackTarget.transform.position);
	}

	public virtual bool IsInATKRange(GameObject go)
	{
		return baseStat.ATKRange > Vector3.Distance(transform.position, go.transform.position);
	}

	public bool IsInLookRange(GameObject go)
	{
		return baseStat.lookRange > Vector3.Distance(transform.position, go.transform.position);
	}

	/// <summary>
	/// Plaies the audio clip.
	/// </summary>
	/// <param name="clip">Clip.</param>
	protected virtual void PlayAudioClip(AudioClip clip) {
		if(audio.isPlaying || Time.timeScale == 0)
			return;
		audio.clip = clip;
		audio.Play();
	}

	/// <summary>
	/// Searchs the target.
	/// </summary>
	/// <returns>The target.</returns>
	protected virtual LifeBody SearchTarget()
	{
		return null;
	}

	/// <summary>
	/// Sets the attack target.
	/// </summary>
	/// <param name="target">Target.</param>
	public virtual void SetAttackTarget(LifeBody target)
	{
		attackTarget = target;
	}

	/// <summary>
	/// Changes the target LM.
	/// </summary>
	/// <param name="lm">Lm.</param>
	public virtual void ChangeTargetLM(int lm)
	{
		targetLM = lm;
	}

	#endregion 方法
}
