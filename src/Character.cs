/// <summary>
/// A character's stats: its base values plus the current awakening form's totals, and the level of
/// each stat upgrade.
/// </summary>
public class Character : Nullable
{
	public const int BASE_ATTACK = 10;
	public const float BASE_ATTACK_SPEED = 1f;
	public const long BASE_HP = 100;
	public const float BASE_CRITICAL_DAMAGE = 1.5f;
	public const float BASE_CRITICAL_RATE = 0.05f;

	/// <summary>
	/// Null until a form is set; each stat getter then returns its base constant alone.
	/// </summary>
	public AwakenData AwakenData { get; protected set; }

	public int Attack
	{
		// A form with TotalAttack 25 gives 10 + 25 = 35; with no form the result is 10.
		get { return AwakenData ? BASE_ATTACK + AwakenData.TotalAttack : BASE_ATTACK; }
	}

	public float AttackSpeed
	{
		// The form adds to a base of 1, so TotalAttackSpeed 0.5 gives 1.5.
		get { return AwakenData ? BASE_ATTACK_SPEED + AwakenData.TotalAttackSpeed : BASE_ATTACK_SPEED; }
	}

	public long HP
	{
		get { return AwakenData ? BASE_HP + AwakenData.TotalHP : BASE_HP; }
	}

	public float CriticalDamage
	{
		get { return AwakenData ? BASE_CRITICAL_DAMAGE + AwakenData.TotalCriticalDamage : BASE_CRITICAL_DAMAGE; }
	}

	public float CriticalRate
	{
		// TotalCriticalRate 0.1 gives 0.05 + 0.1 = 0.15.
		get { return AwakenData ? BASE_CRITICAL_RATE + AwakenData.TotalCriticalRate : BASE_CRITICAL_RATE; }
	}

	/// <summary>
	/// Upgrade levels are kept apart from the stats above; no getter here adds them in.
	/// </summary>
	public int AttackEnchant { get; protected set; }
	public int AttackSpeedEnchant { get; protected set; }
	public int HPEnchant { get; protected set; }
	public int CriticalDamageEnchant { get; protected set; }
	public int CriticalRateEnchant { get; protected set; }
}
