/*
 * Component whose only method, SetInterval, is empty; it holds no state.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {

    public void SetInterval()
    {
    }
}
