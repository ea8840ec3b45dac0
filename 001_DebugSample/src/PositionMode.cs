/// <summary>
/// 移動条件２
/// </summary>
public enum PositionMode
{
    /// <summary>
    /// ZERO is 0, the value an unset PositionMode field holds.
    /// </summary>
    ZERO,
    ABSOLUTE,                   // 絶対座標
    CAMERAPLANE,                // カメラ平面
    RANDOMINCIRCLE,             // 球内のランダム
    RELATIVE,                   // 相対座標
    CIRCLE_XAXIS,
    CIRCLE_ZAXIS,

    MAX,
}
