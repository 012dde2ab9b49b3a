/*
 * Declares callback types: a parameterless task and a right-or-wrong pick report.
 */
using UnityEngine;

public delegate void OakTask();

public enum eObjectPickedType {
	Right,
	Wrong
}
public delegate void ObjectPicked(eObjectPickedType objectPicked);
