using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.SIES7SIO
{
	/// <summary>
	/// Device configure GUI, shared by the bit, word and system device groups
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
	}
}
