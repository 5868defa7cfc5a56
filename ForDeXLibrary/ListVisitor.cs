/*
 * Walks a folder tree starting from a Directory entry and writes one sorted listing file for each
 * folder that holds .avi files. ReplaceFileName builds that file's name from FileNameFormat, and
 * the file is placed inside OutputDirectory. ReplaceContents turns OutputFormat into one line per
 * video. Each subfolder is then wrapped in a new Directory and visited recursively.
 */
using System;
using System.Collections;
using System.IO;


namespace ForDeXLibrary
{
	/// <summary>
	/// ListVisitor の概要の説明です。
	/// </summary>
	public class ListVisitor : Visitor
	{
		private ForDeXInfo info;

		public ListVisitor( ForDeXInfo info )
		{
			this.info = info;
		}

		/// <summary>
		/// File entries produce nothing, so listing is driven only by directories.
		/// </summary>
		public void visit( File file )
		{
		}

		public void visit( Directory directory )
		{
			//--------------------------------------------------------------
			// 書式に合わせて保存データ作成
			//--------------------------------------------------------------
			// ファイル名作成
			ReplaceString rs = new ReplaceFileName();
			string NewFileName = rs.Replace( info.FileNameFormat, directory.GetName() );

			// フルパス名作成
			string FullPathName = info.OutputDirectory + Path.DirectorySeparatorChar + NewFileName;
			

			//--------------------------------------------------------------
			// ビデオファイル取得
			//--------------------------------------------------------------
			DirectoryLister dl = new DirectoryLister( directory.GetName() );
			// Only this folder's own .avi files are listed; subfolders are handled by the
			// recursion below, and an empty result writes no file.
			ArrayList dirs = dl.GetDirectoryList();

			// ビデオファイルが存在する場合
			if ( dirs.Count != 0 )
			{
				//--------------------------------------------------------------
				// 指定パスへのファイル出力
				//--------------------------------------------------------------
				FileWriter fw = new FileWriter( FullPathName );
			
				ArrayList SaveData = new ArrayList();
				// ビデオ情報取得
				rs = new ReplaceContents();
				foreach ( string FilePath in dirs )
				{
					// These lines are sorted later as formatted text, not by path, so their order
					// follows the leading text of OutputFormat.
					SaveData.Add ( rs.Replace( info.OutputFormat, FilePath ) );
				}

				// 配列ソート
				SaveData.Sort();

				fw.Write( SaveData );
			}

			//--------------------------------------------------------------
			// 対象フォルダ内下層のフォルダ列挙
			//--------------------------------------------------------------
			
			DirectoryInfo di = new DirectoryInfo( directory.GetName() );
			// ディレクトリ内の下層ディレクトリ取得
			DirectoryInfo[] dirInfo = di.GetDirectories();

			// 再帰処理
			foreach ( DirectoryInfo fi in dirInfo )
			{
				Entry entry = new Directory( directory.GetName() + Path.DirectorySeparatorChar + fi.Name );
				entry.accept( this );
			}
		}
	}
}
