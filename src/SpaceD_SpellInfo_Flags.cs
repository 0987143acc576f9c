using UnityEngine;
using System;

[Flags]
public enum SpellInfo_Flags
{
    //Usage flags
    None = 0,
    /// <summary>
    /// Bit 0 (value 1) is unused, so RequirePower is 2.
    /// </summary>
    RequirePower = 1 << 1,
    Interruptable = 1 << 2,
    PressOnly = 1 << 3,
    //Type flags
    IsAttack = 1 << 4,
    IsDefence = 1 << 5,
    IsUtility = 1 << 6,
}

public static class SpellInfo_FlagsExtensions
{

    /// <summary>
    /// Evaluate whether or not the current enum instance has
    /// certain bit values enabled.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool Has(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // True only when every bit of value is set. For example, with Flags = IsAttack |
            // PressOnly = 24, Has(PressOnly) is true. Has(None) is always true.
            return (((int)type & (int)value) == (int)value);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Evaluate whether or not the current enum instance is
    /// identical to another specified value.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool Is(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Exact match of the whole mask, not a single-bit test.
            return (int)type == (int)value;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Set bits identified by another enum to enable
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static SpellInfo_Flags Add(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Bitwise OR, so adding flags that are already set leaves the value unchanged.
            return (SpellInfo_Flags)((int)type | (int)value);
        }
        catch (Exception ex)
        {
            throw new ArgumentException(
                string.Format(
                    "Could not append value from enumerated type '{0}'.",
                    typeof(SpellInfo_Flags).Name
                    ), ex);
        }
    }

    /// <summary>
    /// Remove bits specified by the other enum to disable.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static SpellInfo_Flags Remove(this SpellInfo_Flags type, SpellInfo_Flags value)
    {
        try
        {
            // Clears the given bits. For example, 24 with PressOnly (8) removed gives 16
            // (IsAttack).
            return (SpellInfo_Flags)((int)type & ~(int)value);
        }
        catch (Exception ex)
        {
            throw new ArgumentException(
                string.Format(
                    "Could not remove value from enumerated type '{0}'.",
                    typeof(SpellInfo_Flags).Name
                    ), ex);
        }
    }
}
