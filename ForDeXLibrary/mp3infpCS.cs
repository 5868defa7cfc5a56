using System.Runtime.InteropServices;

namespace ForDeXLibrary
{
	/// <summary>
	/// mp3infpCS の概要の説明です。
	/// </summary>
	public class mp3infpCS
	{
		[DllImport ( "mp3infp.dll",  EntryPoint="mp3infp_Load" )]
		private static extern int mp3infp_Load( int hWnd, string FileName );

		
		/// <summary>
		/// The bool return uses default marshalling, which reads a 4-byte Win32 BOOL.
		/// </summary>
		[DllImport ( "mp3infp.dll",  EntryPoint="mp3infp_GetValue" )]
		private static extern bool mp3infp_GetValue( string Value, out string buf );

		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public mp3infpCS()
		{
		}

		/// <summary>
		/// DLLのmp3infp_Load関数をコールする関数
		/// </summary>
		/// <param name="hWnd">ハンドル</param>
		/// <param name="FileName">ポイントしたいファイル</param>
		/// <returns>DLLのmp3infp_Load関数の戻り値</returns>
		public int Load( int hWnd, string FileName )
		{
			// DLLのmp3infp_Load関数をコール			
			return mp3infp_Load( hWnd, FileName );
		}

		/// <summary>
		/// DLLのmp3infp_GetValue関数をコールする関数
		/// </summary>
		/// <param name="Value">欲しい情報の種類</param>
		/// <param name="buf">指定した情報の値</param>
		/// <returns>正常に取得できたかどうか</returns>
		public bool GetValue( string Value, out string buf )
		{
			// DLLのmp3infp_GetValue関数をコール
			if ( !mp3infp_GetValue ( Value, out buf ) || buf == "なし, " || buf == "なし" )
			{
				// "なし, " and "なし" are treated as failure, so callers fall back to their unknown
				// text; buf still holds that value.
				return false;
			}

			return true;
		}

	}
}
