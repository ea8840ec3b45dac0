/// <summary>
/// What a SkinnedCharacter is doing; Reset puts it into Active.
/// </summary>
public enum ActionKind
{
    None,
    Active
}
