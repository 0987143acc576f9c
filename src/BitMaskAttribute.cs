using UnityEngine;
using System;

/// <summary>
/// An example of how a scripted attribute very similar to built-in attributes
/// such as MultilineAttribute or RangeAttribute. Adding the BitMaskAttribute
/// to the properties makes the editor display our integer field as if it were
/// actually an enumerated type.
///
/// ATTENTION: This doesn't make the field an enumerated type. It's required
/// to add the value 'AEOS' as the enumerated type name as done the example
/// above:
/// [BitMask (typeof(AEOS))]
/// public AEOS SelectTarget;
///
/// </summary>
public class BitMaskAttribute : PropertyAttribute
{
    /// <summary>
    /// The enum type whose names the editor shows for the field.
    /// </summary>
    public Type propType;

    public BitMaskAttribute(Type aType)
    {
        propType = aType;
    }
}
