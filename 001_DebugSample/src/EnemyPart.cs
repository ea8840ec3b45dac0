/// <summary>
/// One part of an enemy, one per row of its StageData layout; row 0 is the body. A muzzle fires
/// only while the part it sits on (Muzzle.parentPartsIndex) has Life above 0.
/// </summary>
public struct EnemyPart
{
    public int Life;
    public bool IsEnraged;
}
