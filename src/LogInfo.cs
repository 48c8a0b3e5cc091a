/*
 * Holds a log string, its stack trace and a Unity LogType.
 */
using System;
using UnityEngine;

public struct LogInfo
{
	public string LogString;

	public string StackTrace;

	public LogType Type;
}
