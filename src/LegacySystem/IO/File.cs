using System.IO;

namespace LegacySystem.IO
{
	/// <summary>
	/// This class implements LegacySystem File class.
	/// </summary>
	public class File
	{
	}
}
