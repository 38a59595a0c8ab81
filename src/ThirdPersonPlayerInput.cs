/*
 * Input enums: two control-mode sets (simple = 1, touch = 2) and gamepad button names.
 */
using UnityEngine;
using UnityEngine.Events;

public enum ControlMode
{ 
	simple = 1,
	touch = 2,
}
public enum ControlMode1
{ 
	simple = 1,
	touch = 2,
}
public enum InputName
{
	A,
	B,
	X,
	Y,
	RB,
	LB,
	RT,
	LT,
	LeftStickClick,
	RightStickClick,
	Start,
	Back
}
