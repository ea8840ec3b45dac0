/// <summary>
/// Movement state of a SkinnedCharacter.
/// </summary>
public enum MoveKind
{
    None
}
