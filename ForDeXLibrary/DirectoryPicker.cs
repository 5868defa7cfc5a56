using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace ForDeXLibrary
{
	/// <summary>
	/// DirectoryPicker の概要の説明です。
	/// </summary>
	public class DirectoryPicker : FolderNameEditor
	{
		//FolderBrowserのインスタンスを定義
		FolderBrowserDialog fBrowser;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DirectoryPicker()
		{
			//FolderBrowserのインスタンスを作成
			fBrowser = new FolderBrowserDialog();
			//ダイアログに説明を表示する
			fBrowser.Description = "フォルダを選択してください。";
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~DirectoryPicker()
		{
			fBrowser.Dispose();
		}


		/// <summary>
		/// フォルダ選択ダイアログを表示する
		/// </summary>
		/// <returns>選択項目文字列を返す</returns>
		public string ShowDialog()
		{
			fBrowser.ShowDialog(); 
			// The dialog result is not checked, so after Cancel this returns whatever SelectedPath
			// already held, starting empty.
			return fBrowser.SelectedPath;
		}

	}
}
