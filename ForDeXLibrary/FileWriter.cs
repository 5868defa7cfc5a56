using System.Collections;
using System.IO;
using System.Text;

namespace ForDeXLibrary
{
	/// <summary>
	/// FileWriter の概要の説明です。
	/// </summary>
	public class FileWriter
	{
		private string FilePath;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="FilePath">書き出すファイルのパス</param>
		public FileWriter( string FilePath )
		{
			this.FilePath = FilePath;
		}

		/// <summary>
		/// コンストラクタで指定したファイルに引数で渡された配列を書き出す
		/// </summary>
		/// <param name="SaveData"></param>
		public void Write( ArrayList SaveData )
		{
			// Passing false overwrites any existing file, and the text is encoded as Shift JIS.
			StreamWriter sw = new StreamWriter( FilePath, false, System.Text.Encoding.GetEncoding( "sjis" ) );
			// Every item must be a string, or the cast fails.
			foreach ( string strSaveData in SaveData )
			{
				// Each line ends with a bare LF, not CRLF.
				sw.Write( "{0}\n", strSaveData );
			}
			sw.Close();
		}
	}
}
