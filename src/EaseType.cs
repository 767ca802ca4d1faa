/// <summary>
/// Four easing modes, None, In, Out and InOut, numbered 0 to 3.
/// </summary>
public enum EaseType
{
	None = 0,
	In = 1,
	Out = 2,
	InOut = 3,
}
