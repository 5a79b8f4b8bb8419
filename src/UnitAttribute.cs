/*
 * Holds a unit's stats and derives them from saved user data, hero buff tables and relic options.
 * For a hero, SetAttackPower rebuilds attack, next-level attack, level-up cost, max HP and
 * critical values from its level and summed buffs in 0.01% units, clamps the attack delay, and can
 * restore HP. For an enemy, SetEnemyHp sets max HP, attack and gold for the stored stage and wave,
 * cutting HP by HP debuffs. setReEnemyHp later rescales max HP while keeping the HP share.
 * GetAttackPower rolls a critical hit on every call and records the result in _isCritical.
 */
using UnityEngine;
using Constant;

/// <summary>
/// Unity serializes the public fields; the private scratch fields below are not serialized by
/// default.
/// </summary>
[System.Serializable]
public class UnitAttribute
{

    public string _name = string.Empty;
    public string _unitID = string.Empty;
    public string _trive = string.Empty;
    public Constant.UNIT_KIND _class;      // example Dragon,Player,Yeti ...
    /// <summary>
    /// One-based: buff lookups use _idSeqCode - 1, while level, attack and cost lookups pass it
    /// unchanged.
    /// </summary>
    public int _idSeqCode;          // row -1

    public bool _isHero;
    public bool _isPlayer;
    public bool _isUser;

    public int _unitIndex;
    public float _moveSpeed;

    /// <summary>
    /// _initHp is the base, _totalHp the derived maximum and _hp the current value; SetAttackPower
    /// caps _hp at _totalHp.
    /// </summary>
    public double _initHp;
    public double _totalHp;
    public double _hp;
    public double _attackPower;
    public double _nowAttackPower;
    public double _nextAttackPower;
    public double _nextLvUpCost;
    public double _heroAtkWeigt;
    public double _heroTransAtkWeigt; // Trans
    public double _heroHpWeigt;
    public double _heroUnLockGold;
    public double _heroGoldLv;
    //-- Critical
    public double _criticalRate;
    public double _criticalPower;
    public double _heroCriWeigt;
    public double _heroCriRateWeigt;
    /// <summary>
    /// Compared with Random.Range(0, 100), which returns 0 to 99, so it acts as a percent: 0 never
    /// crits and 100 or more always crits.
    /// </summary>
    public double _nowCriticalRate;
    public double _nowCriticalPower;
    //--
    public double _transcendInitHp;
    public double _transcendAttack;
    public double _transcendGold;
    //----- Combat Attribute
    public float _attackRate;   //AttackSpeed 
    /// <summary>
    /// SetAttackPower overwrites this and floors it at 0.1 or 0.3.
    /// </summary>
    public float _attackTerm = 1f;   //AttackDelay
    public float _defenseRate;  //DefenseDelay
    public float _attackFrame = 0.6f;
    public float _skillFrame = 0.6f;
    public float _defensePower = 1f;
    public bool _isCritical = false;
    public double _dpsWeight;   //DPS
    public float _dpsCostWeight;   //Cost
    
    public int _elemental;
    public float _rangeBound;   // Range
    public float _closeRange;   // melee fight
    
    public float _coinProbability;
    public double _CoinValue;
    public float _dropChestProbability;
    public float _radius;
    public float _damageRange;
    public int _attackType;
    public int _isRange; // 0:melee enemy(close), 1:range enemy(mage), 3:catapult strator
    public bool _haveSkill;
    public bool _isAttackBuff;
    /// <summary>
    /// Percent of power0 added per hit while _isAttackBuff is set: 20 with power0 200 adds 40.
    /// </summary>
    public double _attackBuff;
    
    //---- Unity Asset Related Variables
    public string _icon;
    public string _prefabName;
    public int _race;
    
    public bool isBoss;
    public bool isDie;
    
    /// <summary>
    /// Level is read as a double and passed through its text to int.Parse, so it must be a whole
    /// number.
    /// </summary>
    private string strCurrentLv = string.Empty;
    private double currentLv = 0;
    private int intCurrentLv = 0;
    private double NowAtk = 0;
    private double NowHp = 0;
    private double NowCri = 0;
    private double NowCriRate = 0;
    private double NowLvUpCost = 0;
    private double NowAttackDelay = 0;
    private double theAtk = 0;
    private double theHp = 0;
    private double theCri = 0;
    private double theCriRate = 0;
    private double theLvUpCost = 0;
    private double theAttackDelay = 0;
    /// <summary>
    /// power0 is base attack at the current level, power1 at the next level, and cost is the raw
    /// level-up cost.
    /// </summary>
    public double power0 = 0;
    public double power1 = 0;
    public double cost = 0;
    public double rweGold = 0;
    private double doubleStage = 0;
    private double doubleWave = 0;
    private double enemyHp = 0;
    private double enemyAttack = 0;
    private double NowRweGold = 0;
    public bool _isHeroCamera = false;

    public UnitAttribute()
    {

    }

    /// <summary>
    /// Current over maximum HP, such as 50 / 200 = 0.25; with _totalHp at zero the double division
    /// gives NaN or infinity instead of throwing.
    /// </summary>
    public double GetHealthRate() {
		
		return _hp / _totalHp;
	}

	/// <summary>
	/// Example: _nowAttackPower 230, _attackBuff 20, power0 200 and _nowCriticalPower 2 give 270,
	/// or 540 on a critical hit.
	/// </summary>
	public double GetAttackPower() {
		if (Random.Range (0, 100) < _nowCriticalRate) {
			_isCritical = true;
			if (_isAttackBuff) { 
				return (_nowAttackPower + _attackBuff * power0 * 0.01) * _nowCriticalPower;
            } else {
				return _nowAttackPower * _nowCriticalPower;
            }
		} else {
			_isCritical = false;
			if (_isAttackBuff) {
				return _nowAttackPower + _attackBuff * power0 * 0.01;
            } else {
				return _nowAttackPower;
            }
		}
    }

	/// <summary>
	/// No critical roll and no buff, and _isCritical is left unchanged.
	/// </summary>
	public double GetEnemyAttackPower() {
		return _nowAttackPower;
	}

    /// <summary>
    /// Recomputes hero stats from scratch on each call; hpRestore also heals by a share of the new
    /// maximum.
    /// </summary>
    public void SetAttackPower(bool hpRestore)
    {
        currentLv = dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, _idSeqCode);
        strCurrentLv = currentLv.ToString();
        intCurrentLv = int.Parse(strCurrentLv);
        power0 = BasicCalculator.Instance.GetHeroAP(_idSeqCode, intCurrentLv);
        power1 = BasicCalculator.Instance.GetHeroAP(_idSeqCode, intCurrentLv + 1);
        cost = BasicCalculator.Instance.GetHeroCost(_idSeqCode, intCurrentLv);

        // Resets the accumulators so repeated calls do not stack buffs.
        NowAtk = NowHp = NowCri = NowCriRate = NowLvUpCost = 0;

        // 전체 부가참조
        int currentRace = UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).race;
        // Walks heroes in table order and stops at the first one whose ACTIVE value is not "2", so
        // only that leading run contributes.
        for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
        {
            if (!dataScr.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, i + 1).Equals("2"))
            {
                break;
            }
            // Hero i contributes only when its own HERO_ACT row holds "0".
            if (dataScr.Instance.getUserData(USER_ROW.HERO_ACT_01 + i, USER_COLUMN.VALUE, 1).Equals("0"))
            {
                // This hero's race picks which value array of hero i is added; a race other than
                // 1, 2 or 3 adds nothing.
                if(UserDataManager.Instance.GetHeroBuff(_idSeqCode-1).race == 1)
                {
                    NowAtk += UserDataManager.Instance.GetHeroBuff(i).humanValue[(int)BUFF_STATE.ATK];
                    NowHp += UserDataManager.Instance.GetHeroBuff(i).humanValue[(int)BUFF_STATE.HP];
                    NowCri += UserDataManager.Instance.GetHeroBuff(i).humanValue[(int)BUFF_STATE.CRI];
                    NowCriRate += UserDataManager.Instance.GetHeroBuff(i).humanValue[(int)BUFF_STATE.CRI_RATE];
                    NowLvUpCost += UserDataManager.Instance.GetHeroBuff(i).humanValue[(int)BUFF_STATE.LEVELUP_GOLD];
                    currentRace = 1;
                } else if(UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).race == 2)
                {
                    NowAtk += UserDataManager.Instance.GetHeroBuff(i).noachiaValue[(int)BUFF_STATE.ATK];
                    NowHp += UserDataManager.Instance.GetHeroBuff(i).noachiaValue[(int)BUFF_STATE.HP];
                    NowCri += UserDataManager.Instance.GetHeroBuff(i).noachiaValue[(int)BUFF_STATE.CRI];
                    NowCriRate += UserDataManager.Instance.GetHeroBuff(i).noachiaValue[(int)BUFF_STATE.CRI_RATE];
                    NowLvUpCost += UserDataManager.Instance.GetHeroBuff(i).noachiaValue[(int)BUFF_STATE.LEVELUP_GOLD];
                    currentRace = 2;
                } else if (UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).race == 3)
                {
                    NowAtk += UserDataManager.Instance.GetHeroBuff(i).amaneValue[(int)BUFF_STATE.ATK];
                    NowHp += UserDataManager.Instance.GetHeroBuff(i).amaneValue[(int)BUFF_STATE.HP];
                    NowCri += UserDataManager.Instance.GetHeroBuff(i).amaneValue[(int)BUFF_STATE.CRI];
                    NowCriRate += UserDataManager.Instance.GetHeroBuff(i).amaneValue[(int)BUFF_STATE.CRI_RATE];
                    NowLvUpCost += UserDataManager.Instance.GetHeroBuff(i).amaneValue[(int)BUFF_STATE.LEVELUP_GOLD];
                    currentRace = 3;
                }
            }
        }

        //reliqe 부가참조
        NowAtk += dataScr.Instance.relicOption._Attack[(currentRace + 1)] + dataScr.Instance.relicOption._Attack[1];
        NowHp += dataScr.Instance.relicOption._Hp[(currentRace + 1)] + dataScr.Instance.relicOption._Hp[1];
        NowLvUpCost += dataScr.Instance.relicOption._LvGold[(currentRace + 1)] + dataScr.Instance.relicOption._LvGold[1];
        NowCri += dataScr.Instance.relicOption._Cri[(currentRace + 1)] + dataScr.Instance.relicOption._Cri[1];
        NowCriRate += dataScr.Instance.relicOption._Crirate[(currentRace + 1)] + dataScr.Instance.relicOption._Crirate[1];
        
        // 캐릭 부가참조
        theAtk = UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).buffValues[(int)BUFF_STATE.ATK];
        theHp = UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).buffValues[(int)BUFF_STATE.HP];
        theCri = UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).buffValues[(int)BUFF_STATE.CRI];
        theCriRate = UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).buffValues[(int)BUFF_STATE.CRI_RATE];
        theLvUpCost = UserDataManager.Instance.GetHeroBuff(_idSeqCode - 1).buffValues[(int)BUFF_STATE.LEVELUP_GOLD];

        // Attack delay comes from heroInfo with every buff kind applied, using this object.
        _attackTerm = (float)heroInfo.Instance.getHeroState(_idSeqCode, ADD_KIND.ALL, BUFF_STATE.ATTACK_DELAY, this);
        
        // Heroes 1, 4 and 9 get a 0.1 floor and the rest 0.3: a computed 0.05 becomes 0.1 for hero
        // 4 and 0.3 for hero 2.
        if (_idSeqCode == 1 || _idSeqCode == 4 || _idSeqCode == 9)
        {
            if(_attackTerm < 0.1f)
            {
                _attackTerm = 0.1f;
            }
        }
        else
        {
            if (_attackTerm < 0.3f)
            {
                _attackTerm = 0.3f;
            }
        }

        if (_isHero)  // IS_HERO
        {
            // An active attack buff is not counted here: GetAttackPower adds it while it lasts.
            // Buff totals are in units of 0.01%: with power0 = 200 and a total of 1500, attack is
            // 200 + 1500 * 200 * 0.0001 = 230.
            _nowAttackPower = power0 + (NowAtk + theAtk) * power0 * 0.0001;
            // Same bonus applied to next-level power: power1 220 with a total of 1500 gives 253.
            _nextAttackPower = power1 + (NowAtk + theAtk) * power1 * 0.0001;

            // Cost bonuses divide rather than subtract: cost 1000 with a total of 2500 gives 1000
            // / 1.25 = 800.
            _nextLvUpCost = cost / (1 + (theLvUpCost + NowLvUpCost) * 0.0001);
            _totalHp = _initHp + ((NowHp + theHp) * _initHp) * 0.0001;
            _nowCriticalPower = _criticalPower + (NowCri + theCri) * _criticalPower * 0.0001;
            // The critical rate scales with itself: rate 10 with a total of 5000 gives 15.
            _nowCriticalRate = _criticalRate + (NowCriRate + theCriRate) * _criticalRate * 0.0001;
            UISkillAndState.Instance.SetDpsLabel(1, _nowAttackPower, this._idSeqCode - 1);
        }
        if (hpRestore)// 만약 회복중인 상태에서 업그레이드 시 총체력이 업그레이드 하기전 초기화 되서 회복효율에 영향을 줌 
        {
            // Heals by the formula-table fraction of the new maximum: 0.1 of 1000 adds 100.
            _hp += _totalHp * dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HP_RESTORE);
        }
        if (_hp > _totalHp)
        {
            _hp = _totalHp;
        }
    }

    /// <summary>
    /// Prepares an enemy for the current stage and wave, refilling HP to the new maximum and
    /// setting its attack and coin value.
    /// </summary>
    public void SetEnemyHp()
    {
        doubleStage = dataScr.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
        doubleWave = dataScr.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1);

        enemyHp = BasicCalculator.Instance.GetEnemyHP(doubleStage, doubleWave);
        // Any wave that is a multiple of 10 passes true to the attack calculator.
        if (dataScr.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1) % 10 == 0)
        {
            enemyAttack = BasicCalculator.Instance.EnemyAPIncreaseCalculator((int)doubleStage, true);
        } else
        {
            enemyAttack = BasicCalculator.Instance.EnemyAPIncreaseCalculator((int)doubleStage, false);
        }
        
        //적체력감소
        double totalDebuffSheepTap = 0;
        // HP debuffs sum every hero in the table, with no active check as in SetAttackPower.
        for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
        {
            totalDebuffSheepTap += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.ALL_ENEMY_HP];
        }
        totalDebuffSheepTap += dataScr.Instance.relicOption._AllEnemyHp[0];
        // Only wave 10 counts as a boss here, adding boss HP debuffs and setting isBoss.
        if (doubleWave == 10)
        {
            // Boss
            for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
            {
                totalDebuffSheepTap += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.BOSS_HP];
            }
            totalDebuffSheepTap += dataScr.Instance.relicOption._BossEnemyHp[0];
            isBoss = true;
        }
        else
        {
            // Normal
            for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
            {
                totalDebuffSheepTap += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.NORMAL_HP];
            }
            totalDebuffSheepTap += dataScr.Instance.relicOption._NormalEnemyHp[0];
            isBoss = false;
        }

        // 골드보상
        rweGold = UserDataManager.Instance.getRewardGold(0,0,false);
        // A reward below 1 is stored as 0.
        if (rweGold < 1)
        {
            rweGold = 0;
        }

        //적체력감소
        enemyHp = enemyHp / (1 + (totalDebuffSheepTap) * 0.0001);
        // 골드몬스터는 별도의 체력과 보상산정
        if (UserDataManager.Instance.stageMan.isGoldMonster)
        {
            // A gold monster replaces both reward and HP, so its HP skips the debuff division.
            rweGold = BasicCalculator.Instance.GetGoldEnemyReward(doubleStage, doubleWave);
            enemyHp = BasicCalculator.Instance.GetGoldEnemyHP(doubleStage, doubleWave);
        }
        // Stages below 30 scale HP by (1 + stage) * 0.03: stage 9 gives 0.3, stage 29 gives 0.9;
        // gold monsters are scaled too.
        if (doubleStage < 30) {
            enemyHp *= (1 + doubleStage) * 0.03;
        }
        // The enemy starts at full HP.
        _totalHp = enemyHp;
        _hp = _totalHp;
        _nowAttackPower = enemyAttack;
        _CoinValue = rweGold;
        UserDataManager.Instance.GetUIIngamePanel().setBossHp(Constant.Constant.GetTextUnit(_hp, false));
    }

    /// <summary>
    /// Rebuilds max HP from current debuffs, for example after buffs change during a fight, without
    /// changing attack or reward.
    /// </summary>
    public void setReEnemyHp()
    {
        // Taken before _totalHp changes so the share refers to the old maximum.
        double nowHpRate = _hp/_totalHp;
        // setReEnemyHp reuses doubleStage and doubleWave left by SetEnemyHp, so SetEnemyHp must run
        // first on this object.
        double totalDebuffSheepTap = 0;
        for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
        {
            totalDebuffSheepTap += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.ALL_ENEMY_HP];
        }
        totalDebuffSheepTap += dataScr.Instance.relicOption._AllEnemyHp[0];
        if (doubleWave == 10)
        {
            // Boss
            for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
            {
                totalDebuffSheepTap += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.BOSS_HP];
            }
            totalDebuffSheepTap += dataScr.Instance.relicOption._BossEnemyHp[0];
            isBoss = true;
        }
        else
        {
            // Normal
            for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
            {
                totalDebuffSheepTap += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.NORMAL_HP];
            }
            totalDebuffSheepTap += dataScr.Instance.relicOption._NormalEnemyHp[0];
            isBoss = false;
        }
        //적체력감소
        enemyHp = (UserDataManager.Instance.stageMan.isGoldMonster ? BasicCalculator.Instance.GetGoldEnemyHP(doubleStage, doubleWave) : BasicCalculator.Instance.GetEnemyHP(doubleStage, doubleWave)) / (1 + (totalDebuffSheepTap) * 0.0001);
        // Same scaling as SetEnemyHp, so both give the same maximum for equal debuffs.
        if (doubleStage < 30) {
            enemyHp *= (1 + doubleStage) * 0.03;
        }
        // The enemy keeps its share of the new maximum: the drop in current HP is shown as
        // damage; a rise is treated as zero.
        double dmg = _hp - enemyHp * nowHpRate;
        // Example: 500 of 1000 HP with a new maximum of 800 gives dmg 100 and leaves 400; a new
        // maximum of 1200 gives dmg -100, so HP stays 500 and the share drops.
        _hp -= (dmg < 0 ? 0 : dmg);
        _totalHp = enemyHp;
        // Rescaling never kills the enemy: HP at or below zero is set to 1.
        if(_hp <= 0)
        {
            _hp = 1;
        }
        // Reports the same clamped damage that was subtracted.
        UIBattlePage.Instance.SetUIDamage(dmg < 0 ? 0 : dmg);
        UserDataManager.Instance.GetUIIngamePanel().setBossHp(Constant.Constant.GetTextUnit(_hp, false));

    }

}
