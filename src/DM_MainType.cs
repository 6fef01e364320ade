/*
 * Names integer codes for account, session, recharge and node-change events.
 */
using UnityEngine;
using LitJson;
using RFramework;

public enum DM_MainType{
	ActiveDevice = 1,
	NewRegisterAccount = 2,
	NewRegisterCharacter = 3,
	EnterGame = 4,
	Online = 5,
	Recharge = 6,
	Login = 7,
	NodeChanges = 9,
}
