/// <summary>
/// What a rewarded video pays out.
/// </summary>
public enum RewardType
{
    COINS,
    EXTRA_LIVES
}
