/*
 * Result states; Paying has no value given, so it takes 3 after Cancel's 2.
 */
using UnityEngine;

public enum QayState
{
	Success = 1,
	Fail = 0,
	Cancel = 2,
	Paying,
}
