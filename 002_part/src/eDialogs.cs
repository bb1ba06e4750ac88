/*
 * Names the four dialog states: success, crash, time over, pause.
 */
using System;
using UnityEngine;


[Serializable]
public enum eDialogs
{
	Success,      
	Crashed,
	TimeOver,
	Paused

}
