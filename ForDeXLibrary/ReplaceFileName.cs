/*
 * Builds the listing's file name. Its only placeholder, %FOLDER_NAME%, becomes the last segment of
 * the folder path passed to Replace, so %FOLDER_NAME%.txt with videos/cats gives cats.txt.
 */
using System.IO;

namespace ForDeXLibrary
{
	/// <summary>
	/// ReplaceFileName の概要の説明です。
	/// </summary>
	public class ReplaceFileName : ReplaceString
	{
		public ReplaceFileName()
		{
			VariableTable.Add( "%FOLDER_NAME%", new GetValueDelegate( GetFolderName ) );
		}


		//--------------------------------------------------------------
		// ハッシュテーブルから関数デリゲートによって取り出される関数
		//--------------------------------------------------------------

		private string GetFolderName( object info )
		{
			DirectoryInfo dir = new DirectoryInfo( (string)info );
			return dir.Name;
		}


	}
}
