/// <summary>
/// Tower difficulty; the values index TowerData's AppearMonsters and AppearBosss.
/// </summary>
public enum StageLevel
{
    Normal,
    Hard,
    Hell
}
