using UnityEngine;

/// <summary>
/// Parent of the windows: shows them from their prefabs and closes them.
/// </summary>
public class uiRoot : MonoBehaviour
{
    public static uiRoot root;

    void Awake()
    {
        root = this;
    }

    public T showChildWindow<T>(string prefabName) where T : UIWindow
    {
        GameObject go = Instantiate(Resources.Load<GameObject>(prefabName), transform);
        go.SetActive(true);
        T window = go.GetComponent<T>();
        window.OnShow();
        return window;
    }

    public void closeWindow<T>(T w) where T : UIWindow
    {
        w.OnClose();
        Destroy(w.gameObject);
    }
}
