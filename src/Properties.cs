using UnityEngine;

/// <summary>
/// 属性基类
/// </summary>
public class Properties {
	/// <summary>
	/// key
	/// </summary>
	public string strKey;
	
	public string Name
	{
		get{
			// The name, description and other text are looked up as strKey plus a fixed suffix, so
			// strKey must match the localization table.
			return Localization.instance.Get(strKey+"Name");
		}
	}
	
	public string Desc
	{
		get{
			return Localization.instance.Get(strKey+"Desc");
		}
	}
	/// <summary>
	/// 等级
	/// </summary>
	public int level;
}

/// <summary>
/// 角色属性设置
/// </summary>
public class PropertiesLifeBody:Properties{

	/// <summary>
	/// 当前HP
	/// </summary>
	public int HP=1;
	public float HPPercent
	{
		get{
			if(HP < 0)
				return 0;
			// A maxHP of 0 gives Infinity or NaN. Negative HP reads as 0.
			return HP*1f / (maxHP*1f);
		}
	}
	
	/// <summary>
	/// 攻击力
	/// </summary>
	public int ATK;
	/// <summary>
	/// 防御力
	/// </summary>
	public int DEF;
	/// <summary>
	/// 移动速度
	/// </summary>
	public float moveSpeed;
	/// <summary>
	/// 攻击距离
	/// </summary>
	public float ATKRange=2;
	/// <summary>
	/// 攻击间隔
	/// </summary>
	public float ATKInterval=1;
	/// <summary>
	/// 视野范围
	/// </summary>
	public float lookRange=4;
	/// <summary>
	/// 最大HP
	/// </summary>
	public int maxHP=10;
	public float hitRecover;
	/// <summary>
	/// 冲击力
	/// </summary>
	public float force;
    public float speedScale=1;
	public PropertiesLifeBody()
    {

    }
    
	/// <summary>
	/// A shallow copy. The string fields are immutable, so the copies do not share changeable
	/// state.
	/// </summary>
	public PropertiesLifeBody Copy()
	{
		return (PropertiesLifeBody)base.MemberwiseClone();
	}
}

public class StatChar:PropertiesLifeBody{
	
	/// <summary>
	/// 当前MP
	/// </summary>
	public int MP;
	public float MPPercent{
		get{
			if(MP < 0)
				return 0;
			// Same as HPPercent: negative MP gives 0, and a maxMP of 0 is not guarded.
			return MP*1f / (maxMP*1f);
		}
	}
    /// <summary>
    /// 最大MP
    /// </summary>
    public int maxMP=10;
    /// <summary>
    /// MP回复
    /// </summary>
    public int MPRecover=1;
    /// <summary>
    /// MP的周期性回复时间
    /// </summary>
    public float MPCycleTime = 10;
    /// <summary>
    /// 升级需要经验
    /// </summary>
    public int needEXP;
    
	/// <summary>
	/// Hides the base Copy. Calling it through a PropertiesLifeBody reference still gives a full
	/// StatChar, because MemberwiseClone keeps the runtime type.
	/// </summary>
	public new StatChar Copy()
	{
		return ((StatChar)base.MemberwiseClone());
	}
}
public class StatEnemy:PropertiesLifeBody{
	
	/// <summary>
	/// 给与的经验
	/// </summary>	
	public int EXP;
	/// <summary>
	/// 铜币
	/// </summary>
	public int copper;
	/// <summary>
	/// 铜圱汗率
	/// </summary>
	public int PCTCopper;
	/// <summary>
	/// 经验掉落涵率
	/// </summary>
	public int PCTEXP;
    /// <summary>
    /// 被击中多少次产生攻击
    /// </summary>
    public int underAttackCount=1;
   
	public new StatEnemy Copy()
	{
		return ((StatEnemy)base.MemberwiseClone());
	}
}

public class StatTower:PropertiesLifeBody{
	/// <summary>
	/// 命中描述
	/// </summary>
	public string descAttribute
	{
		get{
			return Localization.instance.Get(strKey+"Attribute");
		}
	}
	/// <summary>
	/// 该塔类型
	/// </summary>
	public string ATKType
	{
		get{
			return Localization.instance.Get(strKey+"ATKType");
		}
	}
	/// <summary>
	/// 需要消耗的MP
	/// </summary>
	public int needMP;
	/// <summary>
	/// 冷却时间
	/// </summary>
	public int coldTime;
	/// <summary>
	/// 存在时间
	/// </summary>
	public float lifeTime=12;
	public float statTime;
	/// <summary>
	/// 解锁该塔需要的经验值
	/// </summary>
	public int needEXP;
	public new StatTower Copy()
	{
		return ((StatTower)base.MemberwiseClone());
	}
}

public class StatProps : Properties
{
	/// <summary>
	/// 当前HP
	/// </summary>
	public int HP;
	/// <summary>
	/// 当前MP
	/// </summary>
	public int MP;
	/// <summary>
	/// 攻击力
	/// </summary>
	public int ATK;
	/// <summary>
	/// 防御力
	/// </summary>
	public int DEF;
	/// <summary>
	/// 移动速度
	/// </summary>
	public float moveSpeed;
	/// <summary>
	/// 攻击距离
	/// </summary>
	public float ATKRange;
	/// <summary>
	/// 攻击间隔
	/// </summary>
	public float ATKInterval;
	
	/// <summary>
	/// 最大HP
	/// </summary>
	public int maxHP;
	
	/// <summary>
	/// 最大MP
	/// </summary>
	public int maxMP;
	/// <summary>
	/// MP回复
	/// </summary>
	public int MPRecover;
	/// <summary>
	/// 烟雾币价格
	/// </summary>
	public int price_coin = 0;
	/// <summary>
	/// 钻石价格
	/// </summary>
	public int price_gold = 0;
}

public class StatGoods : StatProps
{
	/// <summary>
	///数量
	/// </summary>
	public int quantity;
	/// <summary>
	/// 格子位置
	/// </summary>
	public int slotPos;
	public new StatGoods Copy()
	{
		return ((StatGoods)base.MemberwiseClone());
	}
}

public class StatEquip : StatProps
{
	/// <summary>
	/// 升级需要的铜币
	/// </summary>
	public int upgradeCostByCopper;
	/// <summary>
	/// 升级需要的金币
	/// </summary>
	public int upgradeCostByGlod;
	/// <summary>
	/// 冲击力
	/// </summary>
	public float force;
	public float hitRecover;
	
	public new StatEquip Copy()
	{
		return ((StatEquip)base.MemberwiseClone());
	}

}

public class StatLevel
{
	/// <summary>
	/// 攻击力
	/// </summary>
	public int ATK;
	/// <summary>
	/// 防御力
	/// </summary>
	public int DEF;
	/// <summary>
	/// 铜币
	/// </summary>
	public int copper;
	public int EXP;
	/// <summary>
	/// 击中多少次方可产生攻击
	/// </summary>
	public int underAttackCount;
	
	//Drop
	//const drop
	public int lootCopper;
	public int lootEXP;
	public int lootGold;
	//------------
	public string level = "InitLevel_1_1";
	public int levelIndex = 1;
	public int HP = 10;
	public string lootEquip=string.Empty;
	public string weapon=string.Empty;
	public string armor=string.Empty;
	public string bagua=string.Empty;
	public string boot=string.Empty;
	public string aNch=string.Empty;
	public string necklace=string.Empty;
	
	public StatLevel()
	{
	}
	
	/// <summary>
	/// A shallow member copy, enough here because every field is a value type or a string.
	/// </summary>
	public StatLevel Copy()
	{
		return (StatLevel)base.MemberwiseClone();
	}
}
