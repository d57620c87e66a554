/// <summary>
/// Kinds of boost; only one, RedBallBoost, is defined.
/// </summary>
public enum BoostType
{
    RedBallBoost
}
