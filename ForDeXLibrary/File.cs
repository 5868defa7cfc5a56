/*
 * Visitable entry holding one name string; accept calls the visitor's File overload, which
 * ListVisitor leaves empty.
 */
namespace ForDeXLibrary
{
	/// <summary>
	/// File の概要の説明です。
	/// </summary>
	public class File : Entry
	{
		private string name;

		public File( string name )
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
