/*
 * Empty class in a LegacySystem.IO namespace, declaring no members.
 */
using System.IO;

namespace LegacySystem.IO
{
	public class File
	{
	}
}
