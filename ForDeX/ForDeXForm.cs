/*
 * A Windows Forms window for picking an input folder and an output folder and building an output
 * format string from placeholder tokens. Each token button appends its token plus a trailing space
 * to the contents format, and the clear button empties it. The output button checks that the input
 * folder, output folder and contents format are filled in, then strips one trailing space. It
 * packs the settings into a ForDeXInfo and has a ForDeXLibrary.Directory for the input folder
 * accept a ListVisitor that carries them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ForDeXLibrary;

namespace ForDeX
{
	/// <summary>
	/// ForDeXForm : ForDeXのフォーム
	/// </summary>
	public class ForDeXForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 入力フォルダ選択用ボタン
		/// </summary>
		private System.Windows.Forms.Button PickInputDirectory;
		/// <summary>
		/// 入力フォルダ表示用ラベル
		/// </summary>
		private System.Windows.Forms.Label InputDirectory;
		/// <summary>
		/// 出出力先フォルダ表示用ラベル
		/// </summary>
		private System.Windows.Forms.Label OutputDirectory;
		/// <summary>
		/// 出力先ファイル名選択のためのボタン
		/// </summary>
		private System.Windows.Forms.Button PickOutputDirecotry;
		/// <summary>
		/// ファイル名出力書式テキスト
		/// </summary>
		private System.Windows.Forms.TextBox FileNameFormat;
		/// <summary>
		/// ファイル内容出力書式テキスト
		/// </summary>
		private System.Windows.Forms.TextBox ContentsFormat;
		/// <summary>
		/// 出カボタン
		/// </summary>
		private System.Windows.Forms.Button Output;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Each of these token buttons only appends its token to ContentsFormat; their labels list
		/// the tokens the user can put in the format.
		/// </summary>
		private System.Windows.Forms.Button FileNameButton;
		private System.Windows.Forms.Button FileSizeBButton;
		private System.Windows.Forms.Button FileSizeKBButton;
		private System.Windows.Forms.Button FileSizeMBButton;
		private System.Windows.Forms.Button FileSizeGBButton;
		private System.Windows.Forms.Button TimeButton;
		private System.Windows.Forms.Button CodecButton;
		private System.Windows.Forms.Button ImgSizeButton;
		private System.Windows.Forms.Button FpsButton;
		private System.Windows.Forms.Button FramesButton;
		private System.Windows.Forms.Button BitrateButton;
		private System.Windows.Forms.Button FormatButton;
		private System.Windows.Forms.Button ChannelButton;
		private System.Windows.Forms.Button FrequencyButton;
		private System.Windows.Forms.Button Clear;
		/// <summary>
		///  設計に必要な変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent creates the controls and attaches every Click handler below, so no
		/// button responds until it has run.
		/// </summary>
		public ForDeXForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		///  使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// メモ: 手動による変更はしないでください。
		// この引数はメソッドの全内容です。
		/// <summary>
		///  デザイナ サポートに必要なメソッドです。このメソッドの内容は、
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.PickInputDirectory = new System.Windows.Forms.Button();
			this.InputDirectory = new System.Windows.Forms.Label();
			this.OutputDirectory = new System.Windows.Forms.Label();
			this.PickOutputDirecotry = new System.Windows.Forms.Button();
			this.FileNameFormat = new System.Windows.Forms.TextBox();
			this.ContentsFormat = new System.Windows.Forms.TextBox();
			this.Output = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.FrequencyButton = new System.Windows.Forms.Button();
			this.ChannelButton = new System.Windows.Forms.Button();
			this.FormatButton = new System.Windows.Forms.Button();
			this.BitrateButton = new System.Windows.Forms.Button();
			this.FramesButton = new System.Windows.Forms.Button();
			this.FpsButton = new System.Windows.Forms.Button();
			this.ImgSizeButton = new System.Windows.Forms.Button();
			this.CodecButton = new System.Windows.Forms.Button();
			this.TimeButton = new System.Windows.Forms.Button();
			this.FileSizeGBButton = new System.Windows.Forms.Button();
			this.FileSizeMBButton = new System.Windows.Forms.Button();
			this.FileSizeKBButton = new System.Windows.Forms.Button();
			this.FileSizeBButton = new System.Windows.Forms.Button();
			this.FileNameButton = new System.Windows.Forms.Button();
			this.Clear = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// PickInputDirectory
			// 
			this.PickInputDirectory.Location = new System.Drawing.Point(424, 40);
			this.PickInputDirectory.Name = "PickInputDirectory";
			this.PickInputDirectory.Size = new System.Drawing.Size(64, 24);
			this.PickInputDirectory.TabIndex = 0;
			this.PickInputDirectory.Text = "開く";
			this.PickInputDirectory.Click += new System.EventHandler(this.PickInputDirectory_Click);
			// 
			// InputDirectory
			// 
			this.InputDirectory.Location = new System.Drawing.Point(16, 40);
			this.InputDirectory.Name = "InputDirectory";
			this.InputDirectory.Size = new System.Drawing.Size(392, 24);
			this.InputDirectory.TabIndex = 1;
			// 
			// OutputDirectory
			// 
			this.OutputDirectory.Location = new System.Drawing.Point(16, 88);
			this.OutputDirectory.Name = "OutputDirectory";
			this.OutputDirectory.Size = new System.Drawing.Size(392, 24);
			this.OutputDirectory.TabIndex = 2;
			// 
			// PickOutputDirecotry
			// 
			this.PickOutputDirecotry.Location = new System.Drawing.Point(424, 96);
			this.PickOutputDirecotry.Name = "PickOutputDirecotry";
			this.PickOutputDirecotry.Size = new System.Drawing.Size(64, 24);
			this.PickOutputDirecotry.TabIndex = 3;
			this.PickOutputDirecotry.Text = "開く";
			this.PickOutputDirecotry.Click += new System.EventHandler(this.PickOutputDirecotry_Click);
			// 
			// FileNameFormat
			// 
			this.FileNameFormat.Location = new System.Drawing.Point(16, 144);
			this.FileNameFormat.Name = "FileNameFormat";
			this.FileNameFormat.Size = new System.Drawing.Size(392, 19);
			this.FileNameFormat.TabIndex = 4;
			this.FileNameFormat.Text = "%FOLDER_NAME%.txt";
			// 
			// ContentsFormat
			// 
			this.ContentsFormat.Location = new System.Drawing.Point(16, 200);
			this.ContentsFormat.Name = "ContentsFormat";
			this.ContentsFormat.Size = new System.Drawing.Size(392, 19);
			this.ContentsFormat.TabIndex = 5;
			this.ContentsFormat.Text = "";
			// 
			// Output
			// 
			this.Output.Location = new System.Drawing.Point(424, 248);
			this.Output.Name = "Output";
			this.Output.Size = new System.Drawing.Size(64, 24);
			this.Output.TabIndex = 6;
			this.Output.Text = "出力";
			this.Output.Click += new System.EventHandler(this.Output_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 7;
			this.label1.Text = "入力元フォルダ : ";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "出力先フォルダ : ";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 24);
			this.label3.TabIndex = 9;
			this.label3.Text = "ファイル名書式 :";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 24);
			this.label4.TabIndex = 10;
			this.label4.Text = "出力書式 :";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.FrequencyButton,
																					this.ChannelButton,
																					this.FormatButton,
																					this.BitrateButton,
																					this.FramesButton,
																					this.FpsButton,
																					this.ImgSizeButton,
																					this.CodecButton,
																					this.TimeButton,
																					this.FileSizeGBButton,
																					this.FileSizeMBButton,
																					this.FileSizeKBButton,
																					this.FileSizeBButton,
																					this.FileNameButton});
			this.groupBox1.Location = new System.Drawing.Point(16, 240);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(392, 392);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "使用可能変数一覧(出力書式)";
			// 
			// FrequencyButton
			// 
			this.FrequencyButton.Location = new System.Drawing.Point(16, 328);
			this.FrequencyButton.Name = "FrequencyButton";
			this.FrequencyButton.Size = new System.Drawing.Size(360, 24);
			this.FrequencyButton.TabIndex = 13;
			this.FrequencyButton.Text = "周波数 - %FREQUENCY% ";
			this.FrequencyButton.Click += new System.EventHandler(this.FrequencyButton_Click);
			// 
			// ChannelButton
			// 
			this.ChannelButton.Location = new System.Drawing.Point(16, 352);
			this.ChannelButton.Name = "ChannelButton";
			this.ChannelButton.Size = new System.Drawing.Size(360, 24);
			this.ChannelButton.TabIndex = 12;
			this.ChannelButton.Text = "チャンネル数 - %CHANNEL% ";
			this.ChannelButton.Click += new System.EventHandler(this.ChannelButton_Click);
			// 
			// FormatButton
			// 
			this.FormatButton.Location = new System.Drawing.Point(16, 280);
			this.FormatButton.Name = "FormatButton";
			this.FormatButton.Size = new System.Drawing.Size(360, 24);
			this.FormatButton.TabIndex = 11;
			this.FormatButton.Text = "圧縮形式 - %FORMAT% ";
			this.FormatButton.Click += new System.EventHandler(this.FormatButton_Click);
			// 
			// BitrateButton
			// 
			this.BitrateButton.Location = new System.Drawing.Point(16, 304);
			this.BitrateButton.Name = "BitrateButton";
			this.BitrateButton.Size = new System.Drawing.Size(360, 24);
			this.BitrateButton.TabIndex = 10;
			this.BitrateButton.Text = "ビットレート - %BITARATE% ";
			this.BitrateButton.Click += new System.EventHandler(this.BitrateButton_Click);
			// 
			// FramesButton
			// 
			this.FramesButton.Location = new System.Drawing.Point(16, 248);
			this.FramesButton.Name = "FramesButton";
			this.FramesButton.Size = new System.Drawing.Size(360, 24);
			this.FramesButton.TabIndex = 9;
			this.FramesButton.Text = "フレーム数 - %FRAMES% ";
			this.FramesButton.Click += new System.EventHandler(this.FramesButton_Click);
			// 
			// FpsButton
			// 
			this.FpsButton.Location = new System.Drawing.Point(16, 224);
			this.FpsButton.Name = "FpsButton";
			this.FpsButton.Size = new System.Drawing.Size(360, 24);
			this.FpsButton.TabIndex = 8;
			this.FpsButton.Text = "秒間フレーム数 - %FPS% ";
			this.FpsButton.Click += new System.EventHandler(this.FpsButton_Click);
			// 
			// ImgSizeButton
			// 
			this.ImgSizeButton.Location = new System.Drawing.Point(16, 200);
			this.ImgSizeButton.Name = "ImgSizeButton";
			this.ImgSizeButton.Size = new System.Drawing.Size(360, 24);
			this.ImgSizeButton.TabIndex = 7;
			this.ImgSizeButton.Text = "画像サイズ - %IMG_SIZE% ";
			this.ImgSizeButton.Click += new System.EventHandler(this.ImgSizeButton_Click);
			// 
			// CodecButton
			// 
			this.CodecButton.Location = new System.Drawing.Point(16, 176);
			this.CodecButton.Name = "CodecButton";
			this.CodecButton.Size = new System.Drawing.Size(360, 24);
			this.CodecButton.TabIndex = 6;
			this.CodecButton.Text = "コーデックの種類 - %CODEC% ";
			this.CodecButton.Click += new System.EventHandler(this.CodecButton_Click);
			// 
			// TimeButton
			// 
			this.TimeButton.Location = new System.Drawing.Point(16, 144);
			this.TimeButton.Name = "TimeButton";
			this.TimeButton.Size = new System.Drawing.Size(360, 24);
			this.TimeButton.TabIndex = 5;
			this.TimeButton.Text = "時間 - %TIME% ";
			this.TimeButton.Click += new System.EventHandler(this.TimeButton_Click);
			// 
			// FileSizeGBButton
			// 
			this.FileSizeGBButton.Location = new System.Drawing.Point(16, 120);
			this.FileSizeGBButton.Name = "FileSizeGBButton";
			this.FileSizeGBButton.Size = new System.Drawing.Size(360, 24);
			this.FileSizeGBButton.TabIndex = 4;
			this.FileSizeGBButton.Text = "ファイルサイズ(GB) - %FILE_SIZE_GB% ";
			this.FileSizeGBButton.Click += new System.EventHandler(this.FileSizeGBButton_Click);
			// 
			// FileSizeMBButton
			// 
			this.FileSizeMBButton.Location = new System.Drawing.Point(16, 96);
			this.FileSizeMBButton.Name = "FileSizeMBButton";
			this.FileSizeMBButton.Size = new System.Drawing.Size(360, 24);
			this.FileSizeMBButton.TabIndex = 3;
			this.FileSizeMBButton.Text = "ファイルサイズ(MB) - %FILE_SIZE_MB% ";
			this.FileSizeMBButton.Click += new System.EventHandler(this.FileSizeMBButton_Click);
			// 
			// FileSizeKBButton
			// 
			this.FileSizeKBButton.Location = new System.Drawing.Point(16, 72);
			this.FileSizeKBButton.Name = "FileSizeKBButton";
			this.FileSizeKBButton.Size = new System.Drawing.Size(360, 24);
			this.FileSizeKBButton.TabIndex = 2;
			this.FileSizeKBButton.Text = "ファイルサイズ(KB) - %FILE_SIZE_KB% ";
			this.FileSizeKBButton.Click += new System.EventHandler(this.FileSizeKBButton_Click);
			// 
			// FileSizeBButton
			// 
			this.FileSizeBButton.Location = new System.Drawing.Point(16, 48);
			this.FileSizeBButton.Name = "FileSizeBButton";
			this.FileSizeBButton.Size = new System.Drawing.Size(360, 24);
			this.FileSizeBButton.TabIndex = 1;
			this.FileSizeBButton.Text = "ファイルサイズ(B) - %FILE_SIZE_B% ";
			this.FileSizeBButton.Click += new System.EventHandler(this.FileSizeBButton_Click);
			// 
			// FileNameButton
			// 
			this.FileNameButton.Location = new System.Drawing.Point(16, 24);
			this.FileNameButton.Name = "FileNameButton";
			this.FileNameButton.Size = new System.Drawing.Size(360, 24);
			this.FileNameButton.TabIndex = 0;
			this.FileNameButton.Text = "ファイル名 - %FILE_NAME% ";
			this.FileNameButton.Click += new System.EventHandler(this.FileNameButton_Click);
			// 
			// Clear
			// 
			this.Clear.Location = new System.Drawing.Point(424, 200);
			this.Clear.Name = "Clear";
			this.Clear.Size = new System.Drawing.Size(64, 24);
			this.Clear.TabIndex = 12;
			this.Clear.Text = "消去";
			this.Clear.Click += new System.EventHandler(this.Clear_Click);
			// 
			// ForDeXForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(504, 637);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Clear,
																		  this.groupBox1,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.Output,
																		  this.ContentsFormat,
																		  this.FileNameFormat,
																		  this.PickOutputDirecotry,
																		  this.OutputDirectory,
																		  this.InputDirectory,
																		  this.PickInputDirectory});
			this.MaximizeBox = false;
			this.Name = "ForDeXForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ForDeX";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// アプリケーションのメインエントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Runs the message loop on this STA thread and returns only when the form closes.
			Application.Run(new ForDeXForm());
		}

		/// <summary>
		/// 入力フォルダ選択ボタンのクリックイベントのコールバック
		/// </summary>
		private void PickInputDirectory_Click(object sender, System.EventArgs e)
		{
			ForDeXLibrary.DirectoryPicker aDirectoryPicker = new DirectoryPicker();
			
			// Whatever string the picker returns is shown as the chosen input folder, and
			// Output_Click later reads it back from this label.
			InputDirectory.Text = aDirectoryPicker.ShowDialog(); // 入力フォルダ選択
		}

		/// <summary>
		/// 出力先フォルダ選択ボタンのクリックイベントのコールバック
		/// </summary>
		private void PickOutputDirecotry_Click(object sender, System.EventArgs e)
		{
			ForDeXLibrary.DirectoryPicker aDirectoryPicker = new DirectoryPicker();
			// The label text is the only place the output folder is kept.
			OutputDirectory.Text = aDirectoryPicker.ShowDialog(); // 出力先フォルダ選択
		}

		private void Output_Click(object sender, System.EventArgs e)
		{
			// FileNameFormat is not checked, so an empty file name format still passes through to
			// the library.
			if ( InputDirectory.Text  == "" ||
				 OutputDirectory.Text == "" ||
				 ContentsFormat.Text  == "" )
			{
				MessageBox.Show("空欄があります。","ForDeX");
				return;
			}

			// ForDeXLibraryへ渡す情報
			ForDeXInfo aForDeXInfo;
			// aForDeXInfo is a struct declared without new, so every one of its fields must be
			// assigned before it is passed on; adding a field means adding an assignment here.
			aForDeXInfo.FileNameFormat = FileNameFormat.Text;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(ContentsFormat.Text);
			// The check above makes ContentsFormat non-empty, so Length-1 is a valid index. The
			// buttons leave one trailing space, and only that one space is removed: "%FILE_NAME%
			// %TIME% " becomes "%FILE_NAME% %TIME%".
			if (sb[sb.Length-1] == ' ')
				sb.Remove(sb.Length-1, 1);
			aForDeXInfo.OutputFormat   = sb.ToString();
			aForDeXInfo.OutputDirectory = OutputDirectory.Text;
			
			ForDeXLibrary.Directory aDir = new ForDeXLibrary.Directory(InputDirectory.Text);
			// The visitor does all the work inside accept. The completion message below is shown
			// once accept returns.
			aDir.accept(new ForDeXLibrary.ListVisitor(aForDeXInfo)); // 走査

			MessageBox.Show("出力終了しました。","ForDeX");
		}

		private void FileNameButton_Click(object sender, System.EventArgs e)
		{
			// The trailing space separates this token from the next one. Output_Click removes the
			// final space.
			ContentsFormat.Text += "%FILE_NAME% ";
		}

		private void FileSizeMBButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FILE_SIZE_MB% ";
		}

		private void FileSizeBButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FILE_SIZE_B% ";	
		}

		private void FileSizeKBButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FILE_SIZE_KB% ";
		}

		private void FileSizeGBButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FILE_SIZE_GB% ";
		}

		private void CodecButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%CODEC% ";	
		}

		private void ChannelButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%CHANNEL% ";
		}

		private void FramesButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FRAMES% ";
		}

		private void ImgSizeButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%IMG_SIZE% ";
		}

		private void BitrateButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%BITRATE% ";
		}

		private void FrequencyButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FREQUENCY% ";
		}

		private void FormatButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FORMAT% ";
		}

		private void FpsButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%FPS% ";
		}

		private void TimeButton_Click(object sender, System.EventArgs e)
		{
			ContentsFormat.Text += "%TIME% ";
		}

		private void Clear_Click(object sender, System.EventArgs e)
		{
			// After clearing, Output_Click refuses to run until at least one token or some text is
			// added again.
			ContentsFormat.Text = "";
		}

	}
}
