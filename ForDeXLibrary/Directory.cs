/*
 * A visitable entry holding one name string, which ListVisitor treats as a folder path; accept
 * calls the visitor's Directory overload.
 */
namespace ForDeXLibrary
{
	/// <summary>
	/// Directory の概要の説明です。
	/// </summary>
	public class Directory : Entry
	{
		private string name;

		public Directory( string name )
		{
			this.name = name;
		}

		public override string GetName()
		{
			return name;
		}

		public override void accept( Visitor visitor )
		{
			visitor.visit( this );
		}
	}
}
