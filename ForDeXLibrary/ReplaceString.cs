/*
 * Expands placeholders in a template using a Hashtable that subclasses fill with key-to-getter
 * delegates. Replace stores its input in ReplaceInfo, then for each key calls that key's getter
 * with the input and replaces every occurrence of the key in the template.
 */
using System;
using System.Text;
using System.Collections;

namespace ForDeXLibrary
{
	/// <summary>
	/// ReplaceString の概要の説明です。
	/// </summary>
	public abstract class ReplaceString
	{
		protected string ReplaceInfo;
		protected System.Collections.Hashtable VariableTable;

		
		public ReplaceString()
		{
			VariableTable = new Hashtable();
		}

		/// <summary>
		/// 書き換え処理
		/// </summary>
		/// <param name="Format">書き換え書式</param>
		/// <param name="ReplaceInfo">情報</param>
		/// <returns>書き換えた情報</returns>
		public string Replace( string Format, string ReplaceInfo )
		{
			this.ReplaceInfo = ReplaceInfo;
			// 置き換えを行うための文字列ビルダー
			StringBuilder sb = new StringBuilder( Format );
			
			// ハッシュの'キー'のコピー
			Array Keys = Array.CreateInstance( typeof ( string ), VariableTable.Count );
			VariableTable.Keys.CopyTo( Keys, 0);

			// ここから書き換え
			foreach ( string key in Keys )
			{
				// GetValue runs before Replace, so every registered getter executes on each call,
				// even for keys absent from the template.
				sb.Replace( key, GetValue( key ) );
			}
		
			return sb.ToString();
		}

		/// <summary>
		/// ハッシュテーブルに値を入れてデリゲートで取り出すので文字列の書き換え部分
		/// </summary>
		/// <param name="FormatVariable"></param>
		/// <returns></returns>
		protected string GetValue( string FormatVariable )
		{
			GetValueDelegate gvd = (GetValueDelegate)VariableTable[ FormatVariable ];
			return gvd( ReplaceInfo );
		}

		// 本体
		protected delegate string GetValueDelegate( object info );
	}
}
