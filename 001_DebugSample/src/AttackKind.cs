/// <summary>
/// Attack state of a SkinnedCharacter.
/// </summary>
public enum AttackKind
{
    None
}
