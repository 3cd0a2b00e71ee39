/// <summary>
/// What a lucky-wheel slot gives.
/// </summary>
public enum ItemSpinType
{
    Gold,
    Lucky,
    moresturns,
    Skins,
    Item,
    TypeJump
}
