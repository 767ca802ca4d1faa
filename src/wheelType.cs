/// <summary>
/// Four wheel kinds: steer, steer and motor, motor, or just a wheel.
/// </summary>
public enum wheelType
{
	Steer = 0,
	SteerAndMotor = 1,
	Motor = 2,
	JustAWheel = 3,
}
