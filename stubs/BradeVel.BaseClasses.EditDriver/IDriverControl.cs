// Stand-in for the BradeVel editor's base classes: only what the driver plug-ins call.
namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// A configuration page the editor shows
	/// </summary>
	public interface IDriverControl
	{
		uint DoDataExchange(bool bSave);
	}
}
