using System;
using System.Collections.Generic;
using UnityEngine;

public class AppMain : MonoBehaviour
{
    public static AppMain Instance;

    class InvokeFunc
    {
        public float seconds;
        public float time;
        public Action action;
    }

    static readonly Dictionary<int, InvokeFunc> funcs = new Dictionary<int, InvokeFunc>();
    static int lastId;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // A copy of the ids, so an action may add another call.
        foreach (int id in new List<int>(funcs.Keys))
        {
            InvokeFunc f = funcs[id];
            f.time += Time.deltaTime;
            if (f.time < f.seconds)
                continue;
            funcs.Remove(id);
            f.action();
        }
    }

    public void StopBgm()
    {
        soundManager.Music.Stop();
    }

    public void PlayBgm()
    {
        soundManager.playBGM(GameBGMS.Menu);
    }

    /// <summary>
    /// Calls the action once after the given seconds of game time; returns its id.
    /// </summary>
    public static int AddInvokeFunc(float seconds, Action action)
    {
        lastId++;
        funcs[lastId] = new InvokeFunc { seconds = seconds, action = action };
        return lastId;
    }

    /// <summary>
    /// Starts the call's wait again; a call already made is gone.
    /// </summary>
    public static void ResetInvokeFuncTime(int id)
    {
        InvokeFunc f;
        if (funcs.TryGetValue(id, out f))
            f.time = 0;
    }
}
