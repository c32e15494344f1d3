/*
 * Passes Unity's quit and pause messages on to subscribers and keeps a shared openedFiles string
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZALVALIX
{
    public class FileDelegate : Scripton<FileDelegate>
    {
        /// <summary>
        /// Each event starts with an empty handler, so it can be invoked without a null check.
        /// </summary>
        public event Action<bool> onPause = _ => { };
        public event Action onQuit = () => { };

        public List<string> openedFiles = new List<string>();

        private void OnApplicationQuit()
        {
            onQuit();
        }

        private void OnApplicationPause(bool status)
        {
            onPause(status);
        }
    }
}
