/*
 * Declares an end callback delegate and enums for wrap, end-point and orientation modes.
 */
using UnityEngine;

public delegate void OnEndCallback();

public enum eWrapMode {
	ONCE,
	LOOP
}

public enum eEndPointsMode {
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}

public enum eOrientationMode {
	NODE,
	TANGENT
}
