/*
 * Settings ListVisitor reads: an output folder plus two placeholder templates.
 */
namespace ForDeXLibrary
{
	public struct ForDeXInfo
	{
		public string OutputDirectory;
		public string OutputFormat;
		public string FileNameFormat;
	}
}
