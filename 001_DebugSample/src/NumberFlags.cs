using System;

[Flags]
public enum NumberFlags
{
	None = 0,
	Thousands = 1,
	Sign = 2
}
