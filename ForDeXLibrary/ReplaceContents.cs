/*
 * Fills a per-video line template. Each %NAME% placeholder maps, through the inherited table, to a
 * getter that receives the video's path as its object argument. Size placeholders read
 * FileInfo.Length. Codec, timing and audio placeholders load the file into the mp3infp wrapper and
 * pick a comma-separated field from its VFMT or AFMT string, trimmed by CutSpace. The VFMT and
 * AFMT getters return 不明 when the wrapper's GetValue returns false.
 */
using System;
using System.IO;
using System.Text;

namespace ForDeXLibrary
{
	/// <summary>
	/// ReplaceContents の概要の説明です。
	/// </summary>
	public class ReplaceContents : ReplaceString
	{
		/// <summary>
		/// 書式設定のコンストラクタ
		/// </summary>
		public ReplaceContents()
		{
			// Keys are literal text matched in the template, including the % signs; registering
			// the same key twice would make Hashtable.Add throw here.
			VariableTable.Add( "%FILE_NAME%", new GetValueDelegate( GetFileName ) );
			VariableTable.Add( "%CODEC%", new GetValueDelegate( GetCodec ) );
			VariableTable.Add( "%FILE_SIZE_B%", new GetValueDelegate( GetFileSizeB ) );
			VariableTable.Add( "%FILE_SIZE_KB%", new GetValueDelegate( GetFileSizeKB ) );
			VariableTable.Add( "%FILE_SIZE_MB%", new GetValueDelegate( GetFileSizeMB ) );
			VariableTable.Add( "%FILE_SIZE_GB%", new GetValueDelegate( GetFileSizeGB ) );
			VariableTable.Add( "%TIME%", new GetValueDelegate( GetTime ) );
			VariableTable.Add( "%IMG_SIZE%", new GetValueDelegate( GetImgSize ) );
			VariableTable.Add( "%FPS%", new GetValueDelegate( GetFps ) );
			VariableTable.Add( "%FRAMES%", new GetValueDelegate( GetFrames ) );
			VariableTable.Add( "%FORMAT%", new GetValueDelegate( GetFormat ) );
			VariableTable.Add( "%FREQUENCY%", new GetValueDelegate( GetFrequency ) );
			VariableTable.Add( "%CHANNEL%", new GetValueDelegate( GetChannel ) );
			VariableTable.Add( "%BITRATE%", new GetValueDelegate( GetBitrate ) );
			// This key is a backslash followed by t, so a template can write \t where SetTab
			// inserts a real tab.
			VariableTable.Add( "\\t", new GetValueDelegate( SetTab ) );
		}

	
		//--------------------------------------------------------------
		// ハッシュテーブルから関数デリゲートによって取り出される関数
		//--------------------------------------------------------------
		private string GetFileName( object info )
		{
			FileInfo fi = new FileInfo( (string)info );
			return fi.Name;
		}

		private string GetCodec( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string VFMT;
			if ( !ip.GetValue( "VFMT", out VFMT) )
			{
				// Returned when the wrapper's GetValue fails or reports なし, so the line still gets
				// text in that slot.
				return "不明";
			}

			// VFMT is split on commas, and the getters read fields 0 to 3 by index; fields 1 to 3
			// go through CutSpace, but field 0 here is returned untrimmed.
			string[] Array = VFMT.Split( ',' );
			return Array[0];
		}

		private string GetFileSizeB( object info )
		{
			FileInfo fi = new FileInfo( (string)info );
			return fi.Length.ToString() + "B";
		}

		private string GetFileSizeKB( object info )
		{
			FileInfo fi = new FileInfo( (string)info );
			// Integer division truncates. A 1,572,864-byte file gives 1536KB, 1MB and 0GB, since
			// each step divides by 1024 and drops the remainder.
			return (fi.Length / 1024).ToString() + "KB";
		}

		private string GetFileSizeMB( object info )
		{
			FileInfo fi = new FileInfo( (string)info );
			return (fi.Length / 1024 / 1024).ToString() + "MB";
		}

		private string GetFileSizeGB( object info )
		{
			FileInfo fi = new FileInfo( (string)info );
			return (fi.Length / 1024 / 1024 / 1024).ToString() + "GB";
		}


		private string GetImgSize( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string VFMT;
			if ( !ip.GetValue( "VFMT", out VFMT) )
			{
				return "不明";
			}

			string[] Array = VFMT.Split( ',' );
			return CutSpace( Array[1] );
		}

		private string GetFps( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string VFMT;
			if ( !ip.GetValue( "VFMT", out VFMT) )
			{
				return "不明";
			}

			string[] Array = VFMT.Split( ',' );
			return CutSpace( Array[2] );
		}

		private string GetFrames( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string VFMT;
			if ( !ip.GetValue( "VFMT", out VFMT) )
			{
				return "不明";
			}

			string[] Array = VFMT.Split( ',' );
			return CutSpace( Array[3] );
		}

		private string GetTime( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string TIME;
			ip.GetValue( "TIME", out TIME);

			return CutSpace( TIME );
		}

		private string GetFormat( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string AFMT;
			if ( !ip.GetValue( "AFMT", out AFMT) )
			{
				return "不明";
			}

			// AFMT fields 0 to 3 feed the format, frequency, channel and bitrate getters in the
			// same way VFMT feeds the video getters.
			string[] Array = AFMT.Split( ',' );
			return CutSpace( Array[0] );
		}

		private string GetFrequency( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string AFMT;
			if ( !ip.GetValue( "AFMT", out AFMT) )
			{
				return "不明";
			}

			string[] Array = AFMT.Split( ',' );
			return CutSpace( Array[1] );
		}
	
		private string GetChannel( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string AFMT;
			if ( !ip.GetValue( "AFMT", out AFMT) )
			{
				return "不明";
			}

			string[] Array = AFMT.Split( ',' );
			return CutSpace( Array[2] );
		}

		private string GetBitrate( object info )
		{
			mp3infpCS ip = new mp3infpCS();
			ip.Load( 0, (string)info );
			string AFMT;
			if ( !ip.GetValue( "AFMT", out AFMT) )
			{
				return "不明";
			}

			string[] Array = AFMT.Split( ',' );
			return CutSpace( Array[3] );
		}

		private string SetTab( object info )
		{
			// The verbatim string holds one literal tab character.
			return @"	";
		}

		//--------------------------------------------------------------
		// 前後スペース削除処理
		//--------------------------------------------------------------
		/// <summary>
		/// 情報の前後にあるスペースを消去する
		/// (mp3infpから情報を取得した場合、前後に多くの不要スペースがあるため)
		/// </summary>
		/// <param name="str">スペースを消去したい文字列</param>
		/// <returns>前後のスペースを消去した文字列</returns>
		private string CutSpace( string str )
		{
			// Removes at most one space at each end, so "  30 " becomes " 30". A null input yields
			// an empty string, since StringBuilder treats null as empty.
			StringBuilder sb = new StringBuilder( str );
	
			// 先頭スペース除去
			if ( sb.Length > 0 && sb[0] == ' ' ) 
			{
				sb.Remove( 0, 1 );
			}

			// 終端スペース除去
			if ( sb.Length > 0 && sb[sb.Length - 1] == ' ' )
			{
				sb.Remove( sb.Length - 1, 1 );
			}

			return sb.ToString();
		}

	}
}
