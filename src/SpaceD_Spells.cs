/*
 * Asset that stores SpellInfo entries; Get returns spells[index] directly, so an out-of-range
 * index throws.
 */
using UnityEngine;

public class SpaceD_Spells : ScriptableObject
{
    public SpellInfo[] spells;

    public SpellInfo Get(int index)
    {
        return spells[index];
    }
}
