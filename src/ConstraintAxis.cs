/// <summary>
/// Names the three axes X, Y and Z as values 0, 1 and 2.
/// </summary>
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2,
}
