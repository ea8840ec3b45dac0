/// <summary>
/// Kinds of failure reported through MainGame2.SetRenderDataException.
/// </summary>
public enum ExceptionType
{
    UnknownException,
    ScoreFileException
}
