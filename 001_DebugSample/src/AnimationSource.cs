/// <summary>
/// Source an actor or a screen takes its animation timing from. No member is read or written yet:
/// CharacterState.Controller and GameScreenComponent.InputState only hold an instance.
/// </summary>
public sealed class AnimationSource
{
}
