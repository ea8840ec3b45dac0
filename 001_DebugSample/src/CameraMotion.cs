/// <summary>
/// Names camera motion kinds, from NOTHING at 0 upward; MAX, at 5, equals their count.
/// </summary>
public enum CameraMotion
{
    NOTHING,
    SPEED,
    PAN,
    ROTATE,
    PERSPECTIVE,

    MAX,
}
