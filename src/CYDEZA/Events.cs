/*
 * Declares the callback signatures for hide, pause, quit and back events; only pause carries a
 * status flag.
 */
using UnityEngine;
using CYDEZA;

namespace CYDEZA
{
    public delegate void OnHide();
	public delegate void OnPause (bool status);
    public delegate void OnQuit();
	public delegate void OnBack();
}
