/*
 * The player character. Start loads stats from GM plus equipment, attaches the weapon prefab
 * chosen by its saved name, and sizes the skill explosion from the weapon trail or stat.ATKRange.
 * During battle, each frame a single touch raycasts for an enemy first and ground second; with no
 * single touch, the first enemy near the explosion point is auto-targeted. An Idle/Move/Attack
 * state machine then chases and hits the target, with damage dealt by a delayed
 * CharExplosion.AttackExplosion. Incoming damage is gated by isInit and a short isUnderAttack
 * window. Death slows time and defers the UI event, and Revive restores stats and knocks back
 * nearby enemies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(CharAnim))]
[AddComponentMenu("GameLogic/Char")]
/// <summary>
/// HeroChar.cs
/// 玩家角色属性&状态管理，消灭敌人.
/// 对应预设体HeroChar
/// </summary>
public class Char : LifeBody
{
	/// <summary>
	/// The weapon point.
	/// weapon的父容器,装载武器预设体，在CharCtrl的weaponsPre里面选择.
	/// </summary>
	public GameObject weaponPoint = null;
	/// <summary>
	/// The weapon arc prefab.
	/// 武器刀光预设体，装载雪碧动画类似刀光.
	/// </summary>
	public GameObject weaponArcPrefab = null;
	/// <summary>
	/// The ATK range.
	/// 角色攻击范围.
	/// </summary>
	protected float ATKRange = 0.0F;
	/// <summary>
	/// The wTrail.
	/// 武器轨迹,如果有.
	/// </summary>
	protected WeaponTrail wTrail = null;
	/// <summary>
	/// The target position.
	/// 目标坐标.
	/// </summary>
	protected Vector3 targetPos;
	/// <summary>
	/// The target distance.
	/// 目标距离.
	/// </summary>
	protected float targetDistance;
	/// <summary>
	/// The hit.
	/// 点击射线碰到的碰撞体.
	/// </summary>
	protected RaycastHit hit;
	/// <summary>
	/// The ui hit.
	/// 点击射线碰到UI.
	/// </summary>
	protected RaycastHit uiHit;
	/// <summary>
	/// The m transform.
	/// 缓存组件transfrom.
	/// </summary>
	protected Transform mTransform;
	/// <summary>
	/// The touch parameter.
	/// 点击参数Time.Time.
	/// </summary>
	protected float touchParam = 0;
    /// <summary>
    /// The arrow.
    /// 点击地面后显示的指示箭头.
    /// </summary>
    private Arrow arrow;
	/// <summary>
	/// The char ctrl.
	/// 角色控制器.
	/// </summary>
	protected CharacterController charCtrl;
	/// <summary>
	/// The game ctrl.
	/// 游戏控制器.
	/// </summary>
	protected GameCtrl gameCtrl;
    /// <summary>
    /// The cExplosion.
    /// 技能爆炸脚本,具体逻辑实现.
    /// </summary>
    public CharExplosion cExplosion = null;
    /// <summary>
    /// The effect under attack.
    /// 被攻击时粒子效果.
    /// </summary>
    public GameObject effectUnderAttack;
    /// <summary>
    /// The is under attack.
    /// 是否处于underAttack状态中 此时"免疫"所有伤害.
    /// </summary>
    public bool isUnderAttack = false;
    /// <summary>
    /// The under attack time.
    /// underAttack状态保持时长.
    /// </summary>
    public float underAttackTime = 0.8F;
    /// <summary>
    /// The audio attack.
    /// 攻击音效.
    /// </summary>
    public AudioClip[] audioAttack;
    /// <summary>
    /// The audio walk.
    /// 走路音效.
    /// </summary>
    public AudioClip audioWalk;
    /// <summary>
    /// The audio run.
    /// 跑步音效.
    /// </summary>
    public AudioClip audioRun;

    /// <summary>
    /// Init overwrites this with GM.getStatChar plus equipment bonuses, so this initializer only
    /// covers the time before Start.
    /// </summary>
    public StatChar stat = new StatChar();
    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        // Cached in Awake so it exists before Init and before any movement in Update.
        charCtrl = GetComponent<CharacterController>();
    }
    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        // Init reads GameCtrl.self, CharCtrl.self and GM data, so it runs in Start, after the
        // scene's Awake calls have filled those singletons.
        gameCtrl = GameCtrl.self;
        Init();
        mTransform = transform;
        // Starting targetPos at the current position keeps targetDistance at 0 until a touch sets
        // a destination.
        targetPos = mTransform.position;
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {
        // isInit is cleared by Death and Revive and set again by ReviveEvent, which freezes input
        // and state handling in between.
        if (isInit)
        {
            UpdateState();
        }
		// This pins the character to the y = 0 plane every frame, even while isInit is false, so
		// controller moves never change its height.
		if(transform.position.y != 0.0F){
			Vector3 v = transform.position;
			v.y = 0.0F;
			transform.position = v;
		}
    }
    /// <summary>
    /// Init this instance.
    /// </summary>
    protected override void Init()
    {
		//加载数据
        stat = GM.getStatChar;
        // Bonuses must be added before base.Init and before MP recovery is scheduled, because
        // AddEquipStat also fixes maxHP and maxMP from the boosted totals.
        AddEquipStat();
		//加载武器
        GameObject weaponPre = CharCtrl.self.FindWeaponByName(GM.getStrKeyWeapon);
		// FindWeaponByName returns null when no prefab name matches the saved weapon key.
		KMTools.AddGameObj(weaponPoint, weaponPre, true, false);
        // A weapon without a WeaponTrail makes ATKRange fall back to stat.ATKRange.
        wTrail = weaponPoint.GetComponentInChildren<WeaponTrail>();
		
        //查找技能爆炸范围scrpit
        if (cExplosion == null)
        {
            // The search runs only when the Inspector field is empty. cExplosion is then used
            // unconditionally, so a child CharExplosion is required.
            cExplosion = GetComponentInChildren<CharExplosion>();
        }
        //技能初始化
        ATKRange = wTrail != null ? wTrail.ATKRange() : stat.ATKRange;
        // The explosion radius equals the attack range; for example, a trail range of 1.5 gives a
        // damage sphere of radius 1.5.
        cExplosion.Init(this, ATKRange);

        //查找掉落事件
        if (GetComponent<LootEvent>() == null)
        {
            // With LootEvent attached, loot colliders nearby receive LootCollectEvent with this
            // character's GameObject.
            gameObject.AddComponent<LootEvent>();
        }
		
        // After base initialization, MPRecover is scheduled to run first after 5 seconds and then
        // every stat.MPCycleTime seconds.
        base.Init();
        //定时回复MP
        InvokeRepeating("MPRecover", 5f, stat.MPCycleTime);
        // Shifting the explosion point forward by its radius puts the damage sphere in front of
        // the character, its edge touching the origin; for example, radius 2 centers it at local z
        // = 2.
        Vector3 pos = cExplosion.transform.localPosition;
        pos.z = cExplosion.radius;
        cExplosion.transform.localPosition = pos;
    }
    /// <summary>
    /// Sets the state.
    /// </summary>
    protected override void UpdateState()
    {
        // Outside battle nothing runs here: no input, no movement and no attack.
        if (!gameCtrl.isBattle)
            return;
        // A single touch retargets only when three things hold: 0.05 s have passed since the last
        // frame without exactly one touch, the touch is not over UI, and no icon is being dragged.
        // The touch point is read from Input.mousePosition, and an enemy hit takes priority over
        // ground.
        if(Input.touchCount == 1)
        {	
            //添加CD
			if (Time.time > touchParam + 0.05F && !UICamera.Raycast(Input.mousePosition, ref uiHit) && !gameCtrl.isDragIcon)
			{
				//发射射线
				Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				//射线是否命中敌人或地形;将结果赋值给hit
				if (Physics.Raycast(mRay, out hit, 200f,LayerMaskCtrl.enemyLM))
				{
					// Picking an enemy sets it as the target and enters Move; the state machine
					// below turns that into Attack once the enemy is in range.
					attackTarget = hit.collider.GetComponent<Enemy>();
					state = CharState.Move;
					// This position is fixed at the click. Move still compares against it to
					// choose run or walk, even while the enemy moves.
					targetPos = attackTarget.transform.position;
                    //点中敌人，所有防御塔转攻给敌人
                    TowerCtrl.self.ChangeAttackTargetToAllT(attackTarget);

                    //显示箭头
                    if (arrow != null)
                    {
                        arrow.SetColor(Color.red);
                        // The enemy must have a child named HUDPos, where the arrow is shown in
                        // red.
                        arrow.transform.position = hit.transform.FindChild("HUDPos").position;
                    }
                    else
                    {
                        // A new arrow lives 0.5 s, and clicks within that time reuse it. After it
                        // is destroyed, Unity's null check treats arrow as null, so the next click
                        // spawns a fresh one.
                        arrow = KMTools.AddChild<Arrow>(null, GameCtrl.self.arrowPre, true, false);
                        arrow.SetColor(Color.red);
                        arrow.transform.position = hit.transform.FindChild("HUDPos").position;
                        Destroy(arrow.gameObject, 0.5F);
                    }
				} else 
					if (Physics.Raycast(mRay, out hit, 200f, LayerMaskCtrl.groundLM))
				{
					// A ground hit clears any enemy target, so the state machine walks to the
					// point instead of chasing.
					attackTarget = null;
					state = CharState.Move;
					targetPos = hit.point;
                    //角色朝向目标地点
                    this.LookAtTarget(targetPos);
                    //显示箭头
                    if (arrow != null)
                    {
                        arrow.transform.position = hit.point;
                        arrow.SetColor(Color.white);
                    }
                    else
                    {
                        // A newly spawned ground arrow keeps the prefab's default color; only a
                        // reused one is set to white.
                        arrow = KMTools.AddChild<Arrow>(null, GameCtrl.self.arrowPre, true, false);
                        arrow.transform.position = hit.point;
                        Destroy(arrow.gameObject, 0.5F);
                    }
				}
			}
		}else{
            //非单点触摸时自动查找附近敌人
			touchParam = Time.time;
            // With no single touch, the first enemy found inside the explosion sphere becomes the
            // target, if there is one and no target is already set.
            if (attackTarget == null)
            {
                attackTarget = cExplosion.CheckEnemy();
            }
        }
		//计算当前位置与目标位置距离
		targetDistance = Vector3.Distance(targetPos,mTransform.position);
		// Without a target: Move goes toward targetPos until within 0.2 units, Attack drops to
		// Idle, and Idle keeps replaying the idle animation with a 0.5 blend.
		if(attackTarget == null)
		{
			switch(state){
				case CharState.Move:
					if (targetDistance < 0.2F)
					{
						state = CharState.Idle;
					}else{
                        Move();
					}
				break;
				case CharState.Attack:
					state = CharState.Idle;
				break;
				case CharState.Idle:
					charAnim.RePlaceAnim("idle", 0.5F);
				break;
			}
		}else{
            // 如果存在目标敌人
            if(attackTarget.state == CharState.Death)
            {
                // A dead target is dropped, the character goes idle, and the rest of this frame is
                // skipped.
                attackTarget = null;
                state = CharState.Idle;
                return;
            }
			// With a target: Idle becomes Attack, Attack falls back to Move when out of range, and
			// Move becomes Attack when in range. The target is chased and hit until it dies.
			switch(state){
				case CharState.Attack:
					if (!IsInATKRange())
					{
                        // 超出攻击范围
						state = CharState.Move;
					}else{
						//执行攻击动画
						if (IsATKTime())
						{
							// Attack records paramTime, so IsATKTime stays false until the current
							// clip has played out. Between swings, the character creeps forward at
							// a tenth of its move speed.
							Attack(2F);
						}else
						{
                            // 前进，防止远程出现顿顿现象
							charCtrl.Move(transform.forward * stat.moveSpeed / 10f * stat.speedScale * Time.deltaTime);
						}
					}
				break;
				case CharState.Move:
					if (IsInATKRange())
					{
						state = CharState.Attack;
					}else{
                        MoveToTarget();
					}
				break;
				case CharState.Idle:
					state = CharState.Attack;
				break;
				default:
				break;
			}
        }
    }
    /// <summary>
    /// Recover the specified MP.
    /// Invoke，定时回复MP.
    /// </summary>
    protected virtual void MPRecover()
    {
        // MP is clamped at maxMP; for example, MP 95 with recovery 10 and max 100 gives 100, not
        // 105.
        if (stat.MP + stat.MPRecover > stat.maxMP)
        {
            stat.MP = stat.maxMP;
        }
        else
        {
            stat.MP += stat.MPRecover;
        }
    }
    /// <summary>
    /// Moves to target.
    /// </summary>
    protected override void MoveToTarget()
    {
        // The character faces the enemy's live position, while targetDistance still comes from the
        // clicked targetPos.
        this.LookAtTarget(attackTarget.transform.position);
        Move();
    }
    /// <summary>
    /// 靠近目标，设置动画播放.
    /// </summary>
    private void Move()
    {
        //距离大于0.8时跑步，否则走路。
        if (targetDistance > 0.8F)
        {
            // Farther than 0.8 units it runs at moveSpeed × speedScale; otherwise it walks at half
            // that speed.
            charAnim.RePlaceAnim("run", 0.2F);
            PlayAudioClip(audioRun);
            //type 1 跑步
            charCtrl.Move(transform.forward * stat.moveSpeed * stat.speedScale * Time.deltaTime);
        }
        else
        {
            charAnim.RePlaceAnim("walk", 0.8F);
            PlayAudioClip(audioWalk);
            //type 0 走路
            charCtrl.Move(transform.forward * stat.moveSpeed * stat.speedScale * Time.deltaTime / 2f);
        }
    }
    /// <summary>
    /// 进行攻击操作
    /// 释放技能爆炸 
    /// 播放动画 
    /// 播放音效 
    /// 根据攻击动画产生武器刀光
    /// 角色转向目标。
    /// 增加本关无攻击属性 否则将重置。
    /// </summary>
    protected override void Attack(float waitTimeMultiple = 2)
    {
        // paramTime marks the swing start for IsATKTime. The damage lands 0.2 s later through
        // AttackExplosion, which UnderAttack cancels if the character is hit first.
        paramTime = Time.time;
        //范围爆炸伤害
        cExplosion.Invoke("AttackExplosion", 0.2F);

        //动画与武器效果、音效
        int range = UnityEngine.Random.Range(1, 7);
        // The integer Random.Range excludes its upper bound, so range is 1 to 6 and the clip is
        // attack01 to attack06.
        string name = "attack0" + range.ToString();
		
        // audioAttack needs at least one clip, since index 0 is always a possible pick.
        audio.clip = audioAttack[UnityEngine.Random.Range(0, audioAttack.Length)];
        audio.Play();
        charAnim.RePlaceAnim(name, 0.2F);
        if (wTrail != null)
        {
            // The trail lasts 1.2 times the clip length; for example, a 0.5 s clip gives a 0.6 s
            // trail.
            wTrail.time = animation[name].length * 1.2F;
        }
        if(attackTarget != null)
        {
            this.LookAtTarget(attackTarget.transform.position);
        }
        // Each clip schedules its own arc effects. attack02 is a double slash at 0.4 s and 0.8 s
        // with opposite tilts.
        switch (name)
        {
            case "attack01":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, -60)));
                break;
            case "attack02":
                StartCoroutine(GenerateWeaponArc(0.4F, transform.position, Quaternion.Euler(0, 0, -50)));
                StartCoroutine(GenerateWeaponArc(0.8F, transform.position, Quaternion.Euler(0, 0, 60)));
                break;
            case "attack03":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, 65)));
                break;
            case "attack04":
                // attack04 and attack05 offset the arc 0.5 units along world +z, not along the
                // character's facing.
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position + Vector3.forward * 0.5F, Quaternion.Euler(0, 0, 90)));
                break;
            case "attack05":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position + Vector3.forward * 0.5F, Quaternion.Euler(0, 0, 0)));
                break;
            case "attack06":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, -60)));
                break;
        }
        AchievementCtrl.curAch.dontATKInLevels = 1;
    }
    /// <summary>
    /// For test
    /// </summary>
    /// <param name="range">Range.</param>
    protected void AttackTest(int range = 1)
    {
        // This is the path for CharAnim's number keys, sent through SendMessage. It plays attack0
        // plus the given number directly, with no random pick and no achievement update. Key 7
        // adds an attack07 case.
        paramTime = Time.time;
        //范围爆炸伤害
        cExplosion.Invoke("AttackExplosion", 0.2F);

        //动画与武器效果、音效
        string name = "attack0" + range.ToString();
        // Random.Range(0, 2) yields 0 or 1, so this path needs at least two attack clips.
        audio.clip = audioAttack[UnityEngine.Random.Range(0, 2)];
        audio.Play();
        charAnim.RePlaceAnim(name, 0.2F);
        if (wTrail != null)
        {
            wTrail.time = animation[name].length * 1.2F;
        }
        if (attackTarget != null)
        {
            this.LookAtTarget(attackTarget.transform.position);
        }
        switch (name)
        {
            case "attack01":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, -60)));
                break;
            case "attack02":
                StartCoroutine(GenerateWeaponArc(0.4F, transform.position, Quaternion.Euler(0, 0, -50)));
                StartCoroutine(GenerateWeaponArc(0.7F, transform.position, Quaternion.Euler(0, 0, 60)));
                break;
            case "attack03":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, 65)));
                break;
            case "attack04":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position + Vector3.forward * 0.5F, Quaternion.Euler(0, 0, 90)));
                break;
            case "attack05":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position + Vector3.forward * 0.5F, Quaternion.Euler(0, 0, 0)));
                break;
            case "attack06":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, -60)));
                break;
            case "attack07":
                StartCoroutine(GenerateWeaponArc(0.3F, transform.position, Quaternion.Euler(0, 0, -60)));
                break;
        }
    }
    /// <summary>
    /// 死亡.
    /// 延迟死亡效果，为了播放死亡效果。
    /// 增加本关死亡属性 否则将重置。
    /// </summary>
    /// <param name="deathTime">Death time.</param>
    protected override void Death(float deathTime = 1F)
    {
        // The game slows to 0.2 speed, and Invoke waits in scaled time. For example, a 1 s dead
        // clip fires DeathUIEvent after 2 game seconds, which is 10 real seconds.
        Time.timeScale = 0.2F;
        charAnim.DefaultPlay("dead");
        Invoke("DeathUIEvent", animation["dead"].length * 2F);
        AchievementCtrl.curAch.deaths++;
        AchievementCtrl.RefreshAch(1);
        AchievementCtrl.RefreshAch(2);
		// Clearing isInit stops UpdateState and makes both UnderAttackBy methods ignore hits.
		isInit = false;
    }
	protected void DeathUIEvent(){
        // Normal time is restored before the GUI death handler runs.
        Time.timeScale = 1F;
        GUICtrl.self.CharDeathEvent();
	}
	/// <summary>
	/// Revive restores full HP and MP and sets Idle. It plays reborn and shows a 3 s revive effect.
	/// The character stays inert until ReviveEvent fires halfway through the reborn clip.
	/// </summary>
	public virtual void Revive(){
        Time.timeScale = 1F;
		charAnim.DefaultPlay("reborn");
		isInit = false;
		stat.HP = stat.maxHP;
		stat.MP = stat.maxMP;
		state = CharState.Idle;
		Destroy(Instantiate(CharCtrl.self.effRevivePre, transform.position, Quaternion.identity),3F);
		Invoke("ReviveEvent", animation["reborn"].length / 2);
	}
	protected void ReviveEvent(){
		// Every Enemy within 3 units takes a body hit from this character and is pushed away with
		// force 100.
		Collider[] cs = Physics.OverlapSphere(transform.position, 3F, LayerMaskCtrl.enemyLM);
		foreach(Collider c in cs){
			Enemy e = c.GetComponent<Enemy>();
			if(e != null){
				e.UnderAttackByBody(this);
				e.AddForce(transform.position, 100);
			}
		}
		// Control resumes here. DEF gains 1000 for 5 seconds, and ReviveEventLater removes that
		// same amount.
		isInit = true;
		Invoke("ReviveEventLater", 5);
		stat.DEF += 1000;
	}
	protected void ReviveEventLater(){
		stat.DEF -= 1000;
	}
    /// <summary>
    /// 投射物攻击.
    /// </summary>
    /// <param name="pro">Property.</param>
    public override void UnderAttackByPro(Projectile pro)
    {
		// Hits are ignored while dead or reviving.
		if(!isInit)
			return;
        // The projectile's owner becomes the target only when nothing is targeted yet.
        if (attackTarget == null && pro.parent != null)
        {
            attackTarget = pro.parent;
        }
		UnderAttack(pro.baseStat.ATK, 0F);
    }
    /// <summary>
    /// 高额伤害
    /// </summary>
    /// <param name="atk"></param>
    /// <param name="isAnimPause"></param>
    public override void HighUnderAttack(int atk, bool isAnimPause)
    {
        // This only logs and then applies the LifeBody behavior unchanged.
        Debug.Log("取消");
        base.HighUnderAttack(atk, isAnimPause);
    }
    /// <summary>
    /// 身体攻击.
    /// </summary>
    /// <param name="lb">Lb.</param>
    public override void UnderAttackByBody(LifeBody lb)
    {
		if(!isInit)
			return;
        UnderAttack(lb.baseStat.ATK, 0F);
    }
	/// <summary>
	/// 角色受击逻辑(有受击动画)
	/// </summary>
	/// <param name="atk">Atk.</param>
	/// <param name="hitRecover">Hit recover.</param>
    protected override void UnderAttack(int atk, float hitRecover)
    {
        // The first hit starts a window of underAttackTime (0.8 s by default) in which further
        // hits through this path are ignored. It also cancels a pending AttackExplosion, so a hit
        // during the 0.2 s wind-up removes that swing's damage.
        if (!isUnderAttack)
        {
            isUnderAttack = true;
            Invoke("UnderAttackRcover", underAttackTime);
            
            //停止技能爆炸
            cExplosion.CancelInvoke("AttackExplosion");
            charAnim.PlayAfterStop("underAttack");
            // The hit effect is parented to the character and removed when the same window ends.
            Destroy(KMTools.AddGameObj(gameObject, effectUnderAttack, true, false), underAttackTime);
            base.UnderAttack(atk, hitRecover);
        }
    }
    protected void UnderAttackRcover()
    {
        isUnderAttack = false;
    }

    public override bool IsATKTime()
    {
        // This returns true once the current clip's length divided by speedScale has passed since
        // paramTime; for example, a 1 s clip at speedScale 2 allows the next swing 0.5 s later.
        return Time.time > animation[charAnim.currentName].length / stat.speedScale + paramTime;
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Non-kinematic rigidbodies the controller walks into get a horizontal velocity of the
        // move direction × force / 3. Mostly-downward contacts (y below -0.3) are skipped, so
        // standing on a body does not shove it.
        Rigidbody body = hit.collider.attachedRigidbody;
        if (body == null || body.isKinematic)
            return;
        if (hit.moveDirection.y < -0.3f)
            return;
        Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        body.velocity = pushDir * stat.force / 3;
    }
    public override bool IsInATKRange()
    {
        if(attackTarget != null)
        {
            // Targeting uses twice ATKRange, while the GameObject overload uses ATKRange itself;
            // for example, range 1.5 starts attacking below 3 units. No target means false.
            return ATKRange * 2 > Vector3.Distance(transform.position, attackTarget.transform.position);
        }
        return false;
    }
    public override bool IsInATKRange(GameObject go)
    {
        return ATKRange > Vector3.Distance(transform.position, go.transform.position);
    }
    /// <summary>
    /// 在基本属性加载完后将stat的值赋值给baseStat.
    /// 将Equipped数据库中的装备属性加载到stat上.
    /// </summary>
    protected void AddEquipStat()
    {
        //Amour
        StatEquip se = GM.GetEquipped(EquipType.Armor);
        // Each of the six slots is optional; an empty slot returns null and adds nothing.
        if (se != null)
        {
            AddEquipStat(se);
        }
        //Shoe
        se = GM.GetEquipped(EquipType.Boot);
        if (se != null)
        {
            AddEquipStat(se);
        }
        //Necklace
        se = GM.GetEquipped(EquipType.Necklace);
        if (se != null)
        {
            AddEquipStat(se);
        }
        //Bagua
        se = GM.GetEquipped(EquipType.Bagua);
        if (se != null)
        {
            AddEquipStat(se);
        }
        //ANch
        se = GM.GetEquipped(EquipType.ANch);
        if (se != null)
        {
            AddEquipStat(se);
        }
        //Weapon
        se = GM.GetEquipped(EquipType.Weapon);
        if (se != null)
        {
            AddEquipStat(se);
        }
        //battle baseStat
        baseStat = stat;
        // maxHP on baseStat and maxMP on stat are taken from the totals after bonuses; for
        // example, base HP 100 plus armor HP 20 gives maxHP 120.
        baseStat.maxHP = baseStat.HP;
		stat.maxMP = stat.MP;

    }
	/// <summary>
	/// 装备加成属性.
	/// </summary>
	/// <param name="s">S.</param>
    protected void AddEquipStat(StatEquip s)
    {
        // Only these six fields take bonuses; values such as ATKRange or speedScale stay as
        // loaded.
        stat.HP += s.HP;
        stat.MP += s.MP;
        stat.ATK += s.ATK;
        stat.DEF += s.DEF;
        stat.moveSpeed += s.moveSpeed;
        stat.hitRecover += s.hitRecover;
    }
    /// <summary>
    /// 产生武器刀光效果
    /// </summary>
    /// <param name="waitForTime"></param>
    /// <param name="pos"></param>
    /// <param name="rot"></param>
    public IEnumerator GenerateWeaponArc(float waitForTime, Vector3 pos, Quaternion rot)
    {
        // The wait runs in scaled time. The arc then spawns 0.7 units above pos, turned by the
        // character's facing at that moment combined with the tilt.
        yield return new WaitForSeconds(waitForTime);
        GameObject weaponArc = Instantiate(weaponArcPrefab, pos + new Vector3(0,0.7F,0), transform.rotation * rot) as GameObject;
        if (EffectCtrl.self != null)
        {
            // The arc is parented under EffectCtrl.self when that exists; otherwise it stays at
            // the scene root.
            weaponArc.transform.parent = EffectCtrl.self;
        }
    }
}
