/// <summary>
/// Holds one hero's base stats and per-level growth, and computes level-scaled values and random
/// combat rolls from them. Most stats follow one rule: below a start level the base value is used,
/// and from the start level on each further level adds the growth factor. So base 10, factor 2 and
/// start level 3 give 10 at level 2 and 14 at level 5. The crit, vampire and dodge getters test
/// level &lt;= start level instead, which gives the same result because growth is zero at the start
/// level. Crit and dodge roll against a rate scaled to 1000, and only sputtering is clamped to
/// 0..1.
/// </summary>
public class HeroVO
	{
		private int heroID;
		private int heroType;
		private string name;
		private string image;
		private string detail; //可培养英雄描述
		//生命值
		private int lifeBase; //生命基础值
		private int lifeFactor; //生命成长值
		private int lifeFactorLevel; //生命成长起始等级
		//攻击范围
		private int attackRangeMin; //攻击范围最低值
		private int attackRangeMax; //攻击范围最高值
		private int attackFactor; //攻击成长值
		private int attackFactorLevel; //攻击成长起始等级
		//暴击机率
		private float critRate; //暴击机率
		private float critAmt; //暴击倍数
		private float critFactor; //暴击机率成长值
		private int critFactorLevel; //暴击机率成长起始等级
		private bool critAll; //暴击加成是否对全体英雄
		//吸血
		private float vampireAmt; //吸血加成
		private float vampireFactor; //吸血加成成长值
		private int vampireFactorLevel; //吸血加成成长起始等级
		private bool vampireAll; //吸血加成是否全体英雄
		//溅射机率
		private float sputteringAmt; //溅射机率
		private float sputteringFactor; //溅射机率成长值
		private int sputteringFactorLevel; //溅射机率成长起始等级
		private bool sputteringAll; //溅射机率是否全体英雄
		//闪避机率
		private float dodgeRate; //闪避机率
		private float dodgeAmt; //闪避比率
		private float dodgeFactor; //闪避机率成长值
		private int dodgeFactorLevel; //闪避机率成长起始等级
		private bool dodgeAll; //闪避机率是否全体英雄
		//技能
		private int attackSuperimposedAmt; //攻击叠加
		private int attackSuperimposedFactor; //攻击叠加成长值
		private int attackSuperimposedFactorLevel; //攻击叠加成长起始等级
		private float healAmt; //治疗
		private float healFactor; //治疗成长值
		private int healFactorLevel; //治疗成长起始等级
		private bool healAll; //治疗是否为全局
		private int attackPlusAmt; //额外攻击
		private int attackPlusFactor; //额外攻击成长值
		private int attackPlusFactorLevel; //额外攻击成长起始等级
		private float protectionPercent; //损伤降低
		private float protectionFactor; //损伤降低成长值
		private int protectionFactorLevel; //损伤降低成长起始等级
		private bool protectionAll; //损伤降低是否全体英雄

		public HeroVO ()
		{
		}

		public int HeroID {
			get {
				return heroID;
			}
			set {
				heroID = value;
			}
		}

		public int HeroType {
			get {
				return heroType;
			}
			set {
				heroType = value;
			}
		}

		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}

		public string Image {
			get {
				return image;
			}
			set {
				image = value;
			}
		}

		public string Detail {
			get {
				return detail;
			}
			set {
				detail = value;
			}
		}

		public int LifeBase {
			get {
				return lifeBase;
			}
			set {
				lifeBase = value;
			}
		}
		
		/// <summary>
		/// Applies the growth rule, then scales by 1.5 and truncates toward zero. Base 100, factor
		/// 10, start level 1 and level 5 give 140, then 210.
		/// </summary>
		public int GetLifeCount (int level)
		{
			int count;
			if (level >= lifeFactorLevel) {
				count = lifeBase + (level - lifeFactorLevel) * lifeFactor;
			} else {
				count = lifeBase;
			}
			
			count = (int)(count * 1.5f);
			
			return count;
		}
		
		public string GetSpecialSkillDesc (int level)
		{
			return "No";
		}
		
		public string GetHeroTip (int level)
		{
			return "No";
		}

		public int LifeFactor {
			get {
				return lifeFactor;
			}
			set {
				lifeFactor = value;
			}
		}

		public int LifeFactorLevel {
			get {
				return lifeFactorLevel;
			}
			set {
				lifeFactorLevel = value;
			}
		}

		public int AttackRangeMin {
			get {
				return attackRangeMin;
			}
			set {
				attackRangeMin = value;
			}
		}
		
		/// <summary>
		/// Growth is added to both ends of the attack range alike, so the spread between min and
		/// max stays the same at every level.
		/// </summary>
		public int GetAttackMin (int level)
		{
			if (level >= attackFactorLevel) {
				return attackRangeMin + (level - attackFactorLevel) * attackFactor;
			}
			return attackRangeMin;
		}
		
		public int GetAttackMax (int level)
		{
			if (level >= attackFactorLevel) {
				return attackRangeMax + (level - attackFactorLevel) * attackFactor;
			}
			return attackRangeMax;
		}
		
		public int GetAttackDamage (int level)
		{
			// Unity's integer Random.Range excludes its upper bound, so the +1 lets attackRangeMax
			// itself be rolled. Min 10 and max 20 give 10 to 20 before growth.
			int temp = UnityEngine.Random.Range (attackRangeMin, attackRangeMax + 1);
			int returnValue;
			if (level >= attackFactorLevel) {
				returnValue = temp + (level - attackFactorLevel) * attackFactor;
			} else {
				returnValue = temp;
			}
			return returnValue;
		}

		public int AttackRangeMax {
			get {
				return attackRangeMax;
			}
			set {
				attackRangeMax = value;
			}
		}

		public int AttackFactor {
			get {
				return attackFactor;
			}
			set {
				attackFactor = value;
			}
		}

		public int AttackFactorLevel {
			get {
				return attackFactorLevel;
			}
			set {
				attackFactorLevel = value;
			}
		}

		public float CritRate {
			get {
				return critRate;
			}
			set {
				critRate = value;
			}
		}
		
		/// <summary>
		/// Returns a damage multiplier: critAmt on a successful roll, otherwise 1.
		/// </summary>
		public float GetCriticalAmt (int level)
		{
			// These checks use the base fields, so a hero with base rate 0 never crits even if
			// growth would raise the rate. A multiplier below 1 is treated as no crit rather than
			// as reduced damage.
			if (critRate <= 0) {
				return 1;
			}
			
			if (critAmt < 1) {
				return 1;
			}
			
			// Draws an integer from 0 to 999 and succeeds when it is below rate*1000. A rate of
			// 0.25 succeeds on 250 of the 1000 values, and a rate of 1 or more always succeeds.
			if (UnityEngine.Random.Range (0, 1000) < GetCriticalRate (level) * 1000) {
				return critAmt;
			}
			return 1;
		}

		/// <summary>
		/// The level-scaled rate that GetCriticalAmt multiplies by 1000 for its roll.
		/// </summary>
		public float GetCriticalRate (int level)
		{
			float returnValue;
			
			// Equal to the start level returns the base, just as the growth formula would.
			if (level <= critFactorLevel) {
				returnValue = critRate;
			} else {
				returnValue = critRate + (level - critFactorLevel) * critFactor;
			}
			return returnValue;
			
		}

		public float CritAmt {
			get {
				return critAmt;
			}
			set {
				critAmt = value;
			}
		}

		public float CritFactor {
			get {
				return critFactor;
			}
			set {
				critFactor = value;
			}
		}

		public int CritFactorLevel {
			get {
				return critFactorLevel;
			}
			set {
				critFactorLevel = value;
			}
		}

		public bool CritAll {
			get {
				return critAll;
			}
			set {
				critAll = value;
			}
		}

		public float VampireAmt {
			get {
				return vampireAmt;
			}
			set {
				vampireAmt = value;
			}
		}

		/// <summary>
		/// Returned with no clamp, whatever the level and factor.
		/// </summary>
		public float GetVampireAmt (int level)
		{
			
			float returnValue;
			if (level <= vampireFactorLevel) {
				returnValue = vampireAmt;
			} else {
				returnValue = vampireAmt + (level - vampireFactorLevel) * vampireFactor;
			}
			return returnValue;
		}

		public float VampireFactor {
			get {
				return vampireFactor;
			}
			set {
				vampireFactor = value;
			}
		}

		public int VampireFactorLevel {
			get {
				return vampireFactorLevel;
			}
			set {
				vampireFactorLevel = value;
			}
		}

		public bool VampireAll {
			get {
				return vampireAll;
			}
			set {
				vampireAll = value;
			}
		}

		public float SputteringAmt {
			get {
				return sputteringAmt;
			}
			set {
				sputteringAmt = value;
			}
		}
		
		/// <summary>
		/// Clamps to 0..1. The early exits look only at the base value, so a base at or below 0
		/// stays 0, and a base at or above 1 stays 1, at every level.
		/// </summary>
		public float GetSputteringAmt (int level)
		{
			if (SputteringAmt <= 0) {
				return 0;
			}
			
			if (SputteringAmt >= 1) {
				return 1;
			}
			
			// Growth is capped at 1. Base 0.2, factor 0.1, start level 1 and level 10 give 0.2 +
			// 0.9 = 1.1, which is returned as 1.
			if (level >= sputteringFactorLevel) {
				return System.Math.Min(1, sputteringAmt + (level - sputteringFactorLevel) * sputteringFactor);
			}
			return sputteringAmt;
		}

		public float SputteringFactor {
			get {
				return sputteringFactor;
			}
			set {
				sputteringFactor = value;
			}
		}

		public int SputteringFactorLevel {
			get {
				return sputteringFactorLevel;
			}
			set {
				sputteringFactorLevel = value;
			}
		}

		public bool SputteringAll {
			get {
				return sputteringAll;
			}
			set {
				sputteringAll = value;
			}
		}

		public float DodgeRate {
			get {
				return dodgeRate;
			}
			set {
				dodgeRate = value;
			}
		}

		public float DodgeAmt {
			get {
				return dodgeAmt;
			}
			set {
				dodgeAmt = value;
			}
		}
		
		/// <summary>
		/// Uses the same 0..999 roll as crits. A level-scaled rate of 0.1 dodges on 100 of the 1000
		/// values, and a rate at or below 0 never dodges.
		/// </summary>
		public bool Dodge (int level)
		{
			float amt = GetDodgeAmt (level);
			if (UnityEngine.Random.Range (0, 1000) < amt * 1000) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// No base-rate check comes first, unlike in GetCriticalAmt, so growth alone can give a
		/// hero with base rate 0 a chance to dodge.
		/// </summary>
		public float GetDodgeAmt (int level)
		{
			float returnValue;
			if (level <= dodgeFactorLevel) {
				returnValue = dodgeRate;
			} else {
				returnValue = dodgeRate + (level - dodgeFactorLevel) * dodgeFactor;
			}
			return returnValue;
		}


		public float DodgeFactor {
			get {
				return dodgeFactor;
			}
			set {
				dodgeFactor = value;
			}
		}

		public int DodgeFactorLevel {
			get {
				return dodgeFactorLevel;
			}
			set {
				dodgeFactorLevel = value;
			}
		}

		public bool DodgeAll {
			get {
				return dodgeAll;
			}
			set {
				dodgeAll = value;
			}
		}

		public int AttackSuperimposedAmt {
			get {
				return attackSuperimposedAmt;
			}
			set {
				attackSuperimposedAmt = value;
			}
		}

		/// <summary>
		/// Integer growth with no clamp; a negative factor lowers the value as the level rises.
		/// </summary>
		public int GetAttackSuperimposedAmt (int level)
		{
			if (level >= attackSuperimposedFactorLevel) {
				return attackSuperimposedAmt + (level - attackSuperimposedFactorLevel) * attackSuperimposedFactor;
			}
			return attackSuperimposedAmt;
		}

		public int AttackSuperimposedFactor {
			get {
				return attackSuperimposedFactor;
			}
			set {
				attackSuperimposedFactor = value;
			}
		}

		public int AttackSuperimposedFactorLevel {
			get {
				return attackSuperimposedFactorLevel;
			}
			set {
				attackSuperimposedFactorLevel = value;
			}
		}

		public float HealAmt {
			get {
				return healAmt;
			}
			set {
				healAmt = value;
			}
		}

		/// <summary>
		/// Computed in float, then cast to int, which truncates toward zero. A base of 10.5 plus 2
		/// levels of 0.3 gives 11.1, returned as 11.
		/// </summary>
		public int GetHealAmt (int level)
		{
			if (level >= healFactorLevel) {
				return (int)(HealAmt + (level - healFactorLevel) * healFactor);
			}
			return (int)HealAmt;

		}

		public float HealFactor {
			get {
				return healFactor;
			}
			set {
				healFactor = value;
			}
		}

		public int HealFactorLevel {
			get {
				return healFactorLevel;
			}
			set {
				healFactorLevel = value;
			}
		}

		public bool HealAll {
			get {
				return healAll;
			}
			set {
				healAll = value;
			}
		}

		public int AttackPlusAmt {
			get {
				return attackPlusAmt;
			}
			set {
				attackPlusAmt = value;
			}
		}

		/// <summary>
		/// Same integer growth rule as the attack range.
		/// </summary>
		public int GetAttackPlusAmt (int level)
		{
			if (level >= attackPlusFactorLevel) {
				return attackPlusAmt + (level - attackPlusFactorLevel) * attackPlusFactor;
			}
			return attackPlusAmt;
		}

		public int AttackPlusFactor {
			get {
				return attackPlusFactor;
			}
			set {
				attackPlusFactor = value;
			}
		}

		public int AttackPlusFactorLevel {
			get {
				return attackPlusFactorLevel;
			}
			set {
				attackPlusFactorLevel = value;
			}
		}

		public float ProtectionPercent {
			get {
				return protectionPercent;
			}
			set {
				protectionPercent = value;
			}
		}

		public float ProtectionFactor {
			get {
				return protectionFactor;
			}
			set {
				protectionFactor = value;
			}
		}

		public int ProtectionFactorLevel {
			get {
				return protectionFactorLevel;
			}
			set {
				protectionFactorLevel = value;
			}
		}
		
		/// <summary>
		/// Reads growth through the ProtectionFactor property, which returns the same field. The
		/// result is not limited to 0..1.
		/// </summary>
		public float GetProtectionAmt (int level)
		{
			if (level >= protectionFactorLevel) {
				return protectionPercent + (level - protectionFactorLevel) * ProtectionFactor;
			}
			return protectionPercent;
		}

		public bool ProtectionAll {
			get {
				return protectionAll;
			}
			set {
				protectionAll = value;
			}
		}
}
