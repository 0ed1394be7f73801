// Stand-in for Windows PowerShell's snap-in registration base class. PowerShell 7 no longer has snap-ins
// (its modules are loaded with Import-Module); the snap-in classes derive from this so that they compile,
// and their Name/Vendor/Description/Formats/Types stay readable as before.
namespace System.Management.Automation
{
	public abstract class PSSnapIn
	{
		public abstract string Name { get; }

		public abstract string Vendor { get; }

		public abstract string Description { get; }

		public virtual string[] Formats => null;

		public virtual string[] Types => null;
	}
}
