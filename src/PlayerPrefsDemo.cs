/*
 * An empty MonoBehaviour: its Start hook runs but does nothing.
 */
using UnityEngine;
using ZALVALIX;

public class PlayerPrefsDemo : MonoBehaviour
{
    void Start()
    {

    }
}
