namespace ForDeXLibrary
{
	/// <summary>
	/// Entry の概要の説明です。
	/// </summary>
	public abstract class Entry : Acceptor
	{
		/// <summary>
		/// File and Directory both return the name given to their constructor.
		/// </summary>
		public abstract string GetName();
	}
}
