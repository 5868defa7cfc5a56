namespace ForDeXLibrary
{
	/// <summary>
	/// Visitor の概要の説明です。
	/// </summary>
	public interface Visitor
	{
		void visit( File file );
		/// <summary>
		/// Each new Entry subclass needs a matching overload here.
		/// </summary>
		void visit( Directory direcotry );
	}
}
