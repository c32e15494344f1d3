/*
 * Defines the save-trigger events and an interface exposing a settable path and cryption flag.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;
namespace ZALVALIX
{
    [System.Flags]
    public enum SaveEvent
    {
        /// <summary>
        /// Implicit values make OnQuit 0 and OnPause 1.
        /// </summary>
        OnQuit, OnPause
    }
}
namespace CYDEZA
{
    public interface IEaSerializable
    {
		string path { get; set; }
		bool cryption { get; set; }
    }
}
