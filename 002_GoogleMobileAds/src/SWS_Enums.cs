/// <summary>
/// End-point, wrap and orientation mode enums, plus a parameterless end callback delegate.
/// </summary>
public enum eEndPointsMode {
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}

public enum eWrapMode {
	ONCE,
	LOOP
}

public enum eOrientationMode {
	NODE,
	TANGENT
}

public delegate void OnEndCallback();
