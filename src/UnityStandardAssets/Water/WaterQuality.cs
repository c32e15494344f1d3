/*
 * Orders water quality levels by explicit values: Low 0, Medium 1, High 2.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality 
    {
        High = 2,
        Medium = 1,
        Low=0
    }
}
