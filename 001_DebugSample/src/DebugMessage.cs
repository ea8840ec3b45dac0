/// <summary>
/// Console line severity: LEVEL_0 warning (yellow), LEVEL_1 error (red), LEVEL_2 plain.
/// </summary>
public enum DebugMessage
{
	LEVEL_0,
	LEVEL_1,
	LEVEL_2
}
