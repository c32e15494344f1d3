/*
 * Holds one death count in a serializable data object.
 */
using ZALVALIX;

public class PickaxeData : Serializable<PickaxeData>
{
    public int deathCount;
}
