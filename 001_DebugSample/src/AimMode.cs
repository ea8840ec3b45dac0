/// <summary>
/// 移動条件
/// </summary>
public enum AimMode
{
    /// <summary>
    /// ABSOLUTE is 0, so it is the default aim mode.
    /// </summary>
    ABSOLUTE,
    JIKIAIM,
    CANONMATRIX,

    MAX,
}
