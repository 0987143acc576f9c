using System;

/// <summary>
/// Members are powers of two so they can be combined. For example, Passive | InstantCast is 3.
/// </summary>
[Flags]
public enum SpellInfo_Flags
{
	Passive = 1,
	InstantCast = 2,
	PowerCostInPct = 4,
}
