/*
 * Shows a window that rains randomly textured, tinted, spinning pieces from above the screen to
 * below it, then closes itself. Show closes any open instance, opens a new one and keeps it in the
 * static Instance. OnShow picks a random total and starts a chain of 0.6-second timers, each
 * cloning a batch of the item template. Once the spawned count reaches the total, a final
 * 25-second timer calls Close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WinEffectWindow : UIWindow
{
    /// <summary>
    /// The currently open window; Close sets it back to null.
    /// </summary>
    static WinEffectWindow Instance;
    /// <summary>
    /// 模板
    /// </summary>
    public GameObject item;
    /// <summary>
    /// 飘几份
    /// </summary>
    int rannum;
    /// <summary>
    /// 飘了几份
    /// </summary>
    int nowCount;
    /// <summary>
    /// 每次段落飘几份
    /// </summary>
	int addCount = 10;
    public List<Texture> texes = new List<Texture>();
    public List<Color> colors = new List<Color>();

    private void Start()
    {

    }

    private void Update()
    {

    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public static WinEffectWindow Show()
    {
        if (Instance != null)
            Close();

        Instance = uiRoot.root.showChildWindow<WinEffectWindow>("WinEffectWindow");

        return Instance;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public static void Close()
    {
        uiRoot.root.closeWindow<WinEffectWindow>(Instance);
        Instance = null;
    }

    public override void OnShow()
    {
        // Integer Random.Range excludes its upper bound, so the total is 130 to 169.
        rannum = UnityEngine.Random.Range(130, 170);
        addInvoke();
    }

    void addInvoke()
    {
        TweenNull.Add(gameObject, 0.6f).OnComplete += ()=> {
            addPiece();
            // The count grows in whole batches, so it can pass the total: with 135, fourteen
            // batches spawn 140 pieces.
            if (nowCount >= rannum)
            {
                TweenNull.Add(gameObject, 25f).OnComplete += ()=> {
                    Close();
                };
            }
            else
            {
                addInvoke();
            }
        };
    }

    /// <summary>
    /// 添加碎片
    /// </summary>
    void addPiece()
    {
        for (int i = nowCount; i < nowCount + addCount; i++)
        {
            GameObject go = GameObject.Instantiate(item.gameObject, item.transform.parent);
            go.SetActive(true);
            // Spawns at a random x across the screen width and 100 to 400 units above the top
            // edge, measured from the screen centre.
            uiTools.setLocalPositionXY(go, UnityEngine.Random.Range(-Constance.getScreenWidth() / 2f, Constance.getScreenWidth() / 2f), Constance.getScreenHeight() / 2f + UnityEngine.Random.Range(100f, 400f));
            TweenY.Add(go, UnityEngine.Random.Range(8f, 14f), -Constance.getScreenHeight() / 2f - UnityEngine.Random.Range(100f, 400f));
            Vector3 rotspeed = new Vector3(UnityEngine.Random.Range(0.5f, 1), UnityEngine.Random.Range(0.04f, 0.08f), UnityEngine.Random.Range(0.05f, 0.1f));
            TweenUpdate.Add(go, UnityEngine.Random.Range(13f, 18f), UnityEngine.Random.Range(60f, 80f)).UpdateCallback += (_t) =>
            {
                Vector3 v = new Vector3();
                // The x speed (0.5 to 1) is far larger than y and z, so pieces mostly tumble about
                // x.
                v.x = _t * 360 * rotspeed.x;
                v.y = _t * 360 * rotspeed.y;
                v.z = _t * 360 * rotspeed.z;
                go.transform.localRotation = Quaternion.Euler(v);
            };
            // The integer range keeps the index inside the list, which must not be empty.
            go.GetComponent<UITexture>().mainTexture = texes[UnityEngine.Random.Range(0, texes.Count)];
            go.GetComponent<UITexture>().MakePixelPerfect();
            go.GetComponent<UITexture>().color = colors[UnityEngine.Random.Range(0, colors.Count)];
        }
        nowCount += addCount;
    }

    public override void OnClose()
    {

    }
}
