/*
 * A base window whose OnShow and OnClose hooks do nothing unless a subclass overrides them.
 */
using UnityEngine;

public class UIWindow : MonoBehaviour
{
    public virtual void OnShow()
    {
    }

    public virtual void OnClose()
    {
    }
}
