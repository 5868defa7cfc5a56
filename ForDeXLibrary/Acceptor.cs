namespace ForDeXLibrary
{
	/// <summary>
	/// Acceptor の概要の説明です。
	/// </summary>
	public abstract class Acceptor
	{
		/// <summary>
		/// Each concrete entry calls back the visitor overload matching its own type.
		/// </summary>
		public abstract void accept( Visitor visitor );
	}
}
