/*
 * xUnit tests that run the library's replacers and directory walker against a bundled sample AVI
 * and a temporary folder. Each test instance gets its own uniquely named work directory, which the
 * constructor creates and Dispose deletes recursively, so tests never see each other's files. The
 * output test builds a small folder tree, walks it with ListVisitor and checks which text files
 * appear and what they contain in Shift_JIS.
 */
using System;
using System.IO;
using System.Text;
using ForDeXLibrary;
using Xunit;

namespace ForDeX.Tests
{
	/// <summary>
	/// ForDeXLibrary のテスト
	/// (data/sample.avi : ffmpeg で作った XVID 32x24, 1fps, 75フレーム, PCM 8000Hz 2ch 128kbps の AVI)
	/// </summary>
	public class ForDeXLibraryTests : IDisposable
	{
		/// <summary>
		/// The "\\t" is a literal backslash and t in the C# string, and the expected results show
		/// it turning into a tab, so the replacer handles that escape itself.
		/// </summary>
		private const string AllVariables = "%FILE_NAME%\\t%FILE_SIZE_B% %FILE_SIZE_KB% %FILE_SIZE_MB% %FILE_SIZE_GB% %TIME% %CODEC% %IMG_SIZE% %FPS% %FRAMES% %FORMAT% %BITRATE% %FREQUENCY% %CHANNEL%";

		private string Sample = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "data", "sample.avi" );
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so the folder name is unique for
		/// each test instance.
		/// </summary>
		private string Work = Path.Combine( Path.GetTempPath(), "ForDeXTests-" + Guid.NewGuid().ToString( "N" ) );

		public ForDeXLibraryTests()
		{
			System.IO.Directory.CreateDirectory( Work );
		}

		public void Dispose()
		{
			System.IO.Directory.Delete( Work, true );
		}

		/// <summary>
		/// Parent folders are created first because File.Copy throws when the target directory is
		/// missing, and it also throws if the file already exists.
		/// </summary>
		private void CopySample( string RelativePath )
		{
			string path = Path.Combine( Work, RelativePath );
			System.IO.Directory.CreateDirectory( Path.GetDirectoryName( path ) );
			System.IO.File.Copy( Sample, path );
		}

		[Fact]
		public void FileNameFormatTakesTheFolderName()
		{
			ReplaceString rs = new ReplaceFileName();
			Assert.Equal( "動画.txt", rs.Replace( "%FOLDER_NAME%.txt", Path.Combine( Work, "動画" ) ) );
		}

		[Fact]
		public void OutputFormatFillsEveryVariableFromTheAvi()
		{
			ReplaceString rs = new ReplaceContents();
			// 14368 bytes over 1024 is about 14.03, shown as 14KB, while MB and GB come out as 0,
			// and 75 frames at 1fps give 0:01:15.
			Assert.Equal( "sample.avi\t14368B 14KB 0MB 0GB 0:01:15 XVID 32x24 1.00fps 75frames PCM 128kbps 8000Hz 2ch",
				rs.Replace( AllVariables, Sample ) );
		}

		[Fact]
		public void FileThatIsNotAnAviHasUnknownFields()
		{
			string path = Path.Combine( Work, "memo.avi" );
			System.IO.File.WriteAllText( path, "not a video" );

			ReplaceString rs = new ReplaceContents();
			// "not a video" is 11 bytes, so it shows as 0KB, and every field that needs AVI data
			// falls back to the fixed text in this string.
			Assert.Equal( "memo.avi\t11B 0KB 0MB 0GB なし 不明 不明 不明 不明 不明 不明 不明 不明",
				rs.Replace( AllVariables, path ) );
		}

		[Fact]
		public void OutputWritesOneSortedShiftJisFilePerFolderWithVideos()
		{
			CopySample( Path.Combine( "in", "c.avi" ) );
			CopySample( Path.Combine( "in", "sub1", "b動画.avi" ) );
			CopySample( Path.Combine( "in", "sub1", "a.avi" ) );
			CopySample( Path.Combine( "in", "sub2", "deep", "d.avi" ) );
			// The empty folder, and sub2, which holds only a subfolder, produce no file; only
			// folders that hold videos directly get a file named after that folder.
			System.IO.Directory.CreateDirectory( Path.Combine( Work, "in", "empty" ) );
			string output = Path.Combine( Work, "out" );
			System.IO.Directory.CreateDirectory( output );

			ForDeXInfo info;
			info.FileNameFormat = "%FOLDER_NAME%.txt";
			info.OutputFormat = "%FILE_NAME%\\t%CODEC% %TIME%";
			info.OutputDirectory = output;
			new ForDeXLibrary.Directory( Path.Combine( Work, "in" ) ).accept( new ListVisitor( info ) );

			string[] written = System.IO.Directory.GetFiles( output );
			Array.Sort( written );
			Assert.Equal( new string[] { "deep.txt", "in.txt", "sub1.txt" }, Array.ConvertAll( written, Path.GetFileName ) );
			Encoding sjis = Encoding.GetEncoding( "shift_jis" );
			Assert.Equal( "c.avi\tXVID 0:01:15\n", System.IO.File.ReadAllText( Path.Combine( output, "in.txt" ), sjis ) );
			// a.avi comes before b動画.avi even though it was copied later, so the lines are sorted,
			// and each line ends with "\n".
			Assert.Equal( "a.avi\tXVID 0:01:15\nb動画.avi\tXVID 0:01:15\n", System.IO.File.ReadAllText( Path.Combine( output, "sub1.txt" ), sjis ) );
			Assert.Equal( "d.avi\tXVID 0:01:15\n", System.IO.File.ReadAllText( Path.Combine( output, "deep.txt" ), sjis ) );
		}
	}
}
