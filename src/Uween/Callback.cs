/*
 * Declares a parameterless callback delegate that returns nothing.
 */
using UnityEngine;
using UnityStandardAssets.Water;

namespace Uween
{
    public delegate void Callback();
}
