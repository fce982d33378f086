/*
 * Runs an enemy's behaviour on a NavMeshAgent through a state machine: Init(StatEnemy, StatLevel)
 * must run first, since it fills the stats, sets the agent and, through base Init, sets isInit,
 * which FixedUpdate checks before it ticks UpdateState. Each tick handles blocking states (Death,
 * Static, UnderAttack), then moves through Idle, Move and Attack against attackTarget. An attack
 * is either a melee overlap sphere at firePoint or a spawned projectile, chosen by whether
 * projectilePre is set. Incoming hits go through UnderAttack, which counts hits to decide when to
 * stagger before the base class applies damage.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(EnemyAnim))]
[RequireComponent(typeof(EnemyHUD))]
[AddComponentMenu("GameLogic/Enemy")]
public class Enemy : LifeBody {

	public Transform firePoint;
	
	protected float paramATKTime = 0;
	protected NavMeshAgent nav;
	protected AnimationState currentATKAnim;

	protected SkinnedMeshRenderer[] mRenderer;

	private EnemyCtrl mCtrl;

	public AudioClip soundWalk;
	public AudioClip soundAttack;
	public AudioClip soundUnderAttack;
	public AudioClip soundDead;
	
	protected bool isDead;
	public float radius = 0.25f;//球形到collider
	protected int currentCount = 1;

	public string strKey = string.Empty;
	public StatEnemy stat = new StatEnemy();

	public SkinnedMeshRenderer[] skinRenderer {
		get {
			if (mRenderer == null)
			{
				mRenderer = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			}
			return mRenderer;
		}
	}

	private EnemyCtrl enemyCtrl {
		get {
			if (mCtrl == null)
			{
				mCtrl = EnemyCtrl.self;
			}
			return mCtrl;
		}
	}

	#region Unity接口

	private void FixedUpdate() {
		if (isInit) {
			// State is re-evaluated only on rendered frames whose count is a multiple of 15, which
			// throttles AI decisions well below the physics rate.
			if (Time.frameCount % (15) == 0)
				UpdateState();
		}
	}

	#endregion
	
	#region Action

	/// <summary>
	/// Init the specified s and level.
	/// </summary>
	/// <param name="s">S.</param>
	/// <param name="level">Level.</param>
	public void Init(StatEnemy s, StatLevel level) {
		stat = s;
		stat.ATK = level.ATK;
		stat.DEF = level.DEF;
		stat.EXP = level.EXP;
		stat.copper = level.copper;
		// Percentage bonuses are added after the level values are copied in, e.g. copper 40 with
		// PCTCopper 25 becomes 40 + 40*25/100 = 50.
		stat.copper += stat.copper * stat.PCTCopper / 100;
		stat.EXP += stat.EXP * stat.PCTEXP / 100;
		stat.HP = level.HP;
		baseStat = stat;
		
		nav = GetComponent<NavMeshAgent> ();
		// Stopping at ATKRange lets the agent halt just as IsInATKRange becomes true, so Move
		// hands over to Attack without overshooting.
		nav.stoppingDistance = baseStat.ATKRange;
		nav.enabled = true;
		Init ();
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	protected override void Init() {
		targetLM = LayerMaskCtrl.playerLM;
		// currentCount counts down the hits still needed before a stagger; it restarts from
		// underAttackCount.
		currentCount = stat.underAttackCount;
		stat.maxHP = stat.HP;
		base.Init ();
	}

	protected override void MoveToTarget() {
		charAnim.RePlaceAnim ("walk", 0.2f);
		if (soundWalk != null) {
			PlayAudioClip(soundWalk);
		}
		nav.destination = attackTarget.transform.position;
		nav.speed = baseStat.moveSpeed * baseStat.speedScale;
		nav.Resume ();
	}

	protected virtual void StopNavMove() {
		nav.destination = transform.position;
		nav.Stop();
	}

	protected override void UpdateState() {
		switch (state) {
			// Clearing isInit stops FixedUpdate from ticking again and makes the UnderAttackBy
			// methods ignore further hits.
			case CharState.Death:isInit = false; return;
			case CharState.Static:
				// waitTime and paramTime come from StaticStateEvent; the agent stays stopped until
				// that duration has passed.
				if (IsTargetTime(waitTime))
				{
					state = CharState.Idle;
				} else {
					nav.Stop();
				}
				return;
			case CharState.UnderAttack: 
				nav.Stop();
				// Once the stagger time set by UnderAttackTime has passed, the state drops to Idle
				// and the rest of this tick continues, so Idle becomes Move in the same call.
				if (IsTargetTime(waitTime)) {
					state = CharState.Idle; 
				} else { return ;} 
					break;
			default: break;
		}
		
		if (attackTarget != null) {
			switch (state) {
				case CharState.Attack:
					StopNavMove();
					// The cooldown spans the attack interval plus the attack clip, both divided by
					// speedScale, e.g. interval 1, clip 0.5, speedScale 1.5 gives 1 second after
					// paramATKTime.
					if (IsATKTimeByAnim()) { //动画控制
						if (!IsInATKRange()) {
							state = CharState.Move;
						} else {
							// Recording the time before Attack measures the next cooldown from the
							// start of this attack.
							paramATKTime = Time.time;
							Attack ();
						}
					} else if (!IsATKActionTime())//underAttack动画播放完时，执行
					{
						ColdDownAction();
					}
					 
					 
					break;
				case CharState.Move:
					if (IsInATKRange()) {
						state = CharState.Attack;
					} else {
						// SearchTarget may replace attackTarget with the nearest collider in
						// lookRange on the target layers.
						SearchTarget();
					}
					// MoveToTarget runs even right after switching to Attack; the next Attack tick
					// calls StopNavMove to halt the agent.
					MoveToTarget();
					break;
				case CharState.Idle:state = CharState.Move;break;
			}
		} else {
			// With no target, the player's character is taken; movement begins on a later tick.
			attackTarget = GameCtrl.self.character; 
		}
	}

	
	/// <summary>
	/// Attack the specified waitTimeMultiple.
	/// </summary>
	/// <param name="waitTimeMultiple">Wait time multiple.</param>
	protected override void Attack(float waitTimeMultiple = 2f) {
		ATKAnim("attack01", 0.3f);
		LookAtTarget (attackTarget.transform.position);
		if (soundAttack != null) {
			audio.clip = soundAttack;
			audio.Play();
		}
		// Unity's object truth test: with no projectile prefab the attack is melee.
		if (!projectilePre)
		{
			AttackSphere();
		} else
		{
			AddProjectile (gameObject);
		}
	}

	protected virtual void ATKAnim(string name, float fadeLength = 0.2f) {
		currentATKAnim = charAnim.ATKAnim (name, fadeLength);
	}

	protected virtual void AttackSphere() {
		// Only layers in targetLM are queried, and the enemy's own collider is skipped.
		Collider[] colliders = Physics.OverlapSphere(firePoint.position, radius, targetLM);
		foreach (Collider col in colliders) {
			if (col != collider) {
				LifeBody lb = col.GetComponent<LifeBody>();
				lb.UnderAttackByBody(this);
			}
		}
	}

	/// <summary>
	/// 冷却时的动作.
	/// </summary>
	protected virtual void ColdDownAction()
	{
		// At random, as decided by KMTools.OddsByInt(20), the idle clip is faded in during the
		// cooldown.
		if (KMTools.OddsByInt(20)) {
			charAnim.RePlaceAnim("idle", 0.5f);
		}
	}

	protected override void CancelInvokeByUnderAttack() {
		// Pending delayed calls are cancelled by name, so attacks scheduled with Invoke, such as
		// CreateFire in subclasses, never land after a stagger or death.
		CancelInvoke("AttackSphere");
		CancelInvoke("CreateFire");
	}

	/// <summary>
	/// Death the specified waitTime.
	/// </summary>
	/// <param name="deathTime">Wait time.</param>
	protected override void Death(float time) {
		// isDead makes loot, EXP, kill events and list removal happen once even if several hits
		// arrive.
		if (!isDead) {
			CancelInvokeByUnderAttack();
			AddBackForce(10);
			nav.Stop();
			isDead = true;
			charAnim.PlayDeadAnim();
			// Disabling the collider stops further overlap queries and projectiles from finding
			// this body.
			collider.enabled = false;
			
			if (soundDead != null) {
				audio.clip = soundDead;
				audio.Play();
			}
			
			LootCtrl.self.AddCopper(transform, stat.copper);
			GUICtrl.self.EXPEvent(stat.EXP);
			GUICtrl.self.KillEnemyEvent();
			EnemyCtrl.self.enemys.Remove(this);
			AchievementCtrl.curAch.kills ++;
			base.Death (time);
		}
	}

	public override void UnderAttackByPro(Projectile pro)
	{
		if (!isInit)
			return ;
		UnderAttack (pro.baseStat.ATK, pro.baseStat.hitRecover);
		
		if (pro.parent != null)
		{
			if (state != CharState.Attack)
				LookAtTarget(pro.parent.transform.position);
		}
	}
	public override void UnderAttackByBody(LifeBody lb)
	{
		if (!isInit)
						return;
		// Taking the attacker as target only when none is set keeps an existing target.
		if (attackTarget == null)
			attackTarget = lb;
		UnderAttack (lb.baseStat.ATK, lb.baseStat.hitRecover);
		if (state != CharState.Attack)
			LookAtTarget(lb.transform.position);
	}

	/// <summary>
	/// UnderAttackByAnim
	/// </summary>
	protected void UnderAttackTime(float hitRecover)
	{
		paramTime = Time.time;
		// Stagger lasts the attacker's hitRecover minus this enemy's, floored at 0, plus the
		// underAttack clip, e.g. 0.8 - 0.3 + 0.6 = 1.1 seconds.
		waitTime = hitRecover - stat.hitRecover;
		if (waitTime < 0)
			waitTime = 0;
		waitTime += animation["underAttack"].length;

	}

	public void AddForce(Vector3 pos, float force) {
		// Own force resists the push; e.g. force 15 against baseStat.force 5 gives push 2. dir is
		// not normalized, so a source farther away pushes harder, always away from pos.
		force -= baseStat.force;
		Vector3 dir = pos - transform.position;
		dir.y = 0;
		float push = force / 5f;
		if (push > 0)
			rigidbody.velocity -= push * dir;
	}

	/// <summary>
	/// Adds the back force.
	/// </summary>
	/// <param name="force">Force.</param>
	protected virtual void AddBackForce(float force) {
		rigidbody.velocity -= force * transform.forward;
	}
	
	/// <summary>
	/// Deals under-attack.
	/// </summary>
	/// <param name="atk">atk</param>
	/// <param name="hitRecover">Hit recover.</param>
	protected override void UnderAttack(int atk, float hitRecover) {
		charHUD.DisplayHP(true);
		// Hits taken while already staggered do not count toward the next stagger.
		if (state != CharState.UnderAttack)
		{
			currentCount --;
		}

		// Stagger triggers only when the counter is used up and the hit, after DEF, would not
		// kill, e.g. with underAttackCount 3 the third counted hit.
		if (currentCount <= 0 && atk - baseStat.DEF < baseStat.HP)
		{
			state = CharState.UnderAttack;
			charAnim.PlayAfterStop("underAttack");
			
			UnderAttackTime(hitRecover);
			
			AddBackForce(1);
			
			if (soundUnderAttack != null) {
				audio.clip = soundUnderAttack;
				audio.Play();
			}
			currentCount = stat.underAttackCount;

			CancelInvokeByUnderAttack();
			// Resetting paramATKTime to 0 lets the next Attack tick fire at once rather than
			// waiting out the old cooldown.
			paramATKTime = 0;
		}
		base.UnderAttack (atk, hitRecover);
	}

	/// <summary>
	/// Ises the atk time.
	/// </summary>
	/// <returns><c>true</c> if this instance is atk time; otherwise, <c>false</c>.</returns>
	public override bool IsATKTime() {
		// Measured from paramATKTime, the enemy's own attack clock, rather than paramTime.
		return Time.time >= baseStat.ATKInterval / baseStat.speedScale + paramATKTime;
	}

	/// <summary>
	/// Ises the atk time.
	/// </summary>
	/// <returns><c>true</c> if this instance is atk time; otherwise, <c>false</c>.</returns>
	public virtual bool IsATKTimeByAnim() {
		if (currentATKAnim == null)
			return IsATKTime ();
		return Time.time >= ((baseStat.ATKInterval + currentATKAnim.length) / baseStat.speedScale + paramATKTime);
	}

	/// <summary>
	/// Ises the ATK animation time.
	/// </summary>
	/// <returns><c>true</c> if this instance is ATK animation time; otherwise, <c>false</c>.</returns>
	public virtual bool IsATKActionTime() {
		if (currentATKAnim != null)
			return Time.time >= ((currentATKAnim.length) / baseStat.speedScale + paramATKTime);
		return false;
	}

	/// <summary>
	/// Sets the color of the rim.
	/// </summary>
	/// <param name="col">Col.</param>
	/// <param name="power">Power.</param>
	public virtual void SetRimColor(Color col, float power) {
		for (int i = 0; i < skinRenderer.Length; ++i) {
			// Only renderers whose material uses the named rim shader are changed; reading
			// .material gives each renderer its own material instance.
			if (skinRenderer[i].material.shader.name == "Hedgehog Team/Rim") {
				skinRenderer[i].renderer.material.SetColor("_RimColor", col);
				skinRenderer[i].renderer.material.SetFloat("_RimPower", power);
			}
		}
	}
		
	#endregion

	#region Weapon
	

	/// <summary>
	/// Searchs the target.
	/// </summary>
	/// <returns>The target.</returns>
	protected override LifeBody SearchTarget() {
		float radius = stat.lookRange;
		Vector3 origin = transform.position;
		float distance = radius;
		Collider[] colliders = Physics.OverlapSphere(transform.position, stat.lookRange, targetLM);
		foreach (Collider col in colliders) {
			if (col != collider) {
				distance = Vector3.Distance(origin, col.transform.position);
				// Strictly nearer than the current best, starting from lookRange; if nothing
				// qualifies, attackTarget is left as it was.
				if (distance < radius) {
					radius = distance;
					attackTarget = col.GetComponent<LifeBody>();
				}
			}
		}
		return attackTarget;
	}

	/// <summary>
	/// Invokes the attack time.
	/// </summary>
	/// <returns>The attack time.</returns>
	/// <param name="atkTime">Atk time.</param>
	protected virtual float InvokeAttackTime(float atkTime) {
		// Faster bodies act sooner, e.g. 1.2 / 1.5 = 0.8 seconds.
		return atkTime / baseStat.speedScale;
	}

	#endregion

	#region Enemy Extension
	
	protected virtual void OnDrawGizmosSelected() {
		// The gizmo shows the melee sphere only, so it is hidden for projectile enemies.
		if (!projectilePre && firePoint != null) {
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere (firePoint.position, radius);
		}
	}
	
	#endregion	
}
