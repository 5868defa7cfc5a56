using System.Collections;
using System.IO;

namespace ForDeXLibrary
{
	/// <summary>
	/// DirectoryLister の概要の説明です。
	/// </summary>
	public class DirectoryLister
	{
		private string DirectoryPath = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="DirectoryPath">リストアップしたいフォルダへのパス</param>
		public DirectoryLister( string DirectoryPath )
		{
			// メンバー変数セット
			SetDirecotryPath( DirectoryPath );
		}

		/// <summary>
		/// フォルダへのパスセッテイング
		/// </summary>
		/// <param name="DirecotryPath"></param>
		public void SetDirecotryPath( string DirecotryPath )
		{
			DirectoryPath = DirecotryPath;
		}

		/// <summary>
		/// コンストラクタで指定したフォルダ内の中身リストアップ
		/// </summary>
		/// <returns>リストアップしたフォルダ内の中身</returns>
		public ArrayList GetDirectoryList()
		{
			// An empty folder gives an empty list rather than null.
			ArrayList dirArray = new ArrayList();

			// DirectoryInfoオブジェクトの作成
			DirectoryInfo di = new DirectoryInfo(DirectoryPath);
		
			// AVIファイルを列挙する
			foreach(FileInfo fi in di.GetFiles("*.avi"))
			{
				// Only files directly inside the folder that match *.avi are added, as full paths,
				// and subfolders are never searched.
				dirArray.Add( fi.FullName );
			}

			return dirArray;
		}
	}
}
