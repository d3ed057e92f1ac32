/*
 * Drives Form1 the way a user would: it sets private controls through reflection, clicks the
 * execute button and then checks the log text and the files on disk. Each test instance gets its
 * own random temp directory and writes one fixed payload into it. Round trips check that the
 * outputs named .aes, .gz.aes and .gz all restore the original bytes. Start runs the program in a
 * separate AppDomain and reads the window back through domain data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace sCipher.Tests {
	/// <summary>
	/// Program.Main と同じように Form1 を作り、利用者と同じ操作をする。
	/// Mono の Windows Forms は X ディスプレイとひとつの UI スレッドで動くので、フォームのテストはこのクラスにまとめる
	/// </summary>
	public class Form1Tests : IDisposable {

		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets a fresh random directory.
		/// Dispose deletes it recursively, outputs included.
		/// </summary>
		private string Dir = Path.Combine ( Path.GetTempPath (), Path.GetRandomFileName () );
		/// <summary>
		/// Holds non-ASCII text and CRLF, and every round trip compares these bytes exactly.
		/// </summary>
		private byte[] Data = Encoding.UTF8.GetBytes ( "sCipher テスト\r\n" );

		public Form1Tests () {
			Directory.CreateDirectory ( Dir );
		}

		public void Dispose () {
			Directory.Delete ( Dir, true );
		}

		private string MakeFile ( string name ) {
			string path = Path.Combine ( Dir, name );
			File.WriteAllBytes ( path, Data );
			return path;
		}

		/// <summary>
		/// GetField returns null for an unknown name, so a renamed control fails here with
		/// NullReferenceException.
		/// </summary>
		private static T Get<T> ( Form1 form, string name ) {
			return (T)typeof ( Form1 ).GetField ( name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue ( form );
		}

		/// <summary>
		/// A null path leaves no file chosen, which Refusals relies on.
		/// </summary>
		private static Form1 Open ( string path ) {
			Form1 form = new Form1 ();
			form.Show ();
			if ( path != null ) {
				form.SetFileName ( path );
			}
			return form;
		}

		/// <summary>
		/// ファイルを指定し、パスワードとチェックを入れて実行ボタンを押し、ログを返す
		/// </summary>
		private static string Execute ( string path, string pass, bool gzip = false, bool onlyGzip = false ) {
			using ( Form1 form = Open ( path ) ) {
				Get<TextBox> ( form, "textBoxPass" ).Text = pass;
				Get<CheckBox> ( form, "checkBoxGzip" ).Checked = gzip;
				Get<CheckBox> ( form, "checkBoxNoEncrypt" ).Checked = onlyGzip;
				// The log is read right after the click, and the asserts on disk that follow
				// assume the outputs exist by then.
				Get<Button> ( form, "button1" ).PerformClick ();
				return Get<TextBox> ( form, "textBoxLog" ).Text;
			}
		}

		[Fact]
		public void EncryptAndDecrypt () {
			string file = MakeFile ( "a.txt" );
			Assert.Contains ( "暗号化", Execute ( file, "secret" ) );
			Assert.NotEqual ( Data, File.ReadAllBytes ( file + ".aes" ) );

			File.Delete ( file );
			Assert.Contains ( "復号", Execute ( file + ".aes", "secret" ) );
			Assert.Equal ( Data, File.ReadAllBytes ( file ) );

			// gzip にチェックが残っていても FILE.aes は FILE に戻す
			File.Delete ( file );
			Execute ( file + ".aes", "secret", gzip: true );
			Assert.Equal ( Data, File.ReadAllBytes ( file ) );
		}

		[Fact]
		public void GzipAndEncrypt () {
			string file = MakeFile ( "a.txt" );
			Execute ( file, "secret", gzip: true );
			Assert.True ( File.Exists ( file + ".gz.aes" ) );

			File.Delete ( file );
			Assert.Contains ( "解凍", Execute ( file + ".gz.aes", "secret" ) );
			Assert.Equal ( Data, File.ReadAllBytes ( file ) );
		}

		[Fact]
		public void CompressOnly () {
			string file = MakeFile ( "a.txt" );
			Assert.Contains ( "圧縮", Execute ( file, "", gzip: true, onlyGzip: true ) );
			// 0x1f 0x8b are the gzip magic bytes, so the .gz output is real gzip.
			Assert.Equal ( new byte[] { 0x1f, 0x8b }, File.ReadAllBytes ( file + ".gz" ).Take ( 2 ) );

			File.Delete ( file );
			// With an empty password, a .gz input is only decompressed back to a.txt.
			Execute ( file + ".gz", "" );
			Assert.Equal ( Data, File.ReadAllBytes ( file ) );
		}

		[Fact]
		public void ChooseFileAndExecuteRules () {
			string file = MakeFile ( "a.txt" );
			string gzFile = MakeFile ( "b.gz" );
			using ( Form1 form = Open ( null ) ) {
				MethodInfo dragEnter = typeof ( Control ).GetMethod ( "OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance );
				MethodInfo dragDrop = typeof ( Control ).GetMethod ( "OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance );
				// Drops onto the form itself and onto each direct child with AllowDrop. The
				// handlers are protected, so they are invoked through reflection.
				foreach ( Control target in new Control[] { form }.Concat ( form.Controls.Cast<Control> ().Where ( c => c.AllowDrop ) ) ) {
					foreach ( string path in new string[] { file, file + ".missing" } ) {
						DragEventArgs e = new DragEventArgs ( new DataObject ( DataFormats.FileDrop, new string[] { path } ), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None );
						dragEnter.Invoke ( target, new object[] { e } );
						// Only an existing file is offered Copy, yet dropping the missing path
						// still updates the label.
						Assert.Equal ( path == file ? DragDropEffects.Copy : DragDropEffects.None, e.Effect );
						dragDrop.Invoke ( target, new object[] { e } );
						Assert.Equal ( "ファイル名: " + path, Get<Label> ( form, "label1" ).Text );
					}
				}

				Button execute = Get<Button> ( form, "button1" );
				CheckBox onlyGzip = Get<CheckBox> ( form, "checkBoxNoEncrypt" );
				// With a plain file, execute stays disabled until a password is entered. A .gz
				// file enables it with an empty password.
				form.SetFileName ( file );
				Assert.False ( execute.Enabled );
				Get<TextBox> ( form, "textBoxPass" ).Text = "secret";
				Assert.True ( execute.Enabled );
				Get<TextBox> ( form, "textBoxPass" ).Text = "";
				form.SetFileName ( gzFile );
				Assert.True ( execute.Enabled );

				// For a missing file, execute is enabled only once gzip and compress-only are both
				// checked. Checked is set directly even though onlyGzip is disabled.
				form.SetFileName ( file + ".missing" );
				Assert.False ( execute.Enabled );
				Assert.False ( onlyGzip.Enabled );
				Get<CheckBox> ( form, "checkBoxGzip" ).Checked = true;
				onlyGzip.Checked = true;
				Assert.True ( execute.Enabled );
			}
		}

		[Fact]
		public void Refusals () {
			Assert.Contains ( "入力ファイルをドラッグなどして指定してください", Execute ( null, "", gzip: true, onlyGzip: true ) );
			Assert.Contains ( "が見つかりません", Execute ( Path.Combine ( Dir, "none.txt" ), "", gzip: true, onlyGzip: true ) );
			string file = MakeFile ( "a.txt" );
			MakeFile ( "a.txt.aes" );
			Assert.Contains ( "が既に存在します", Execute ( file, "secret" ) );
			string aesFile = MakeFile ( "b.txt.aes" );
			Assert.Contains ( "パスワードを指定してください", Execute ( aesFile, "", gzip: true, onlyGzip: true ) );
			// Only a.txt, a.txt.aes and b.txt.aes remain, so none of the four refused runs created
			// a file.
			Assert.Equal ( 3, Directory.GetFileSystemEntries ( Dir ).Length );

			string other = MakeFile ( "c.txt" );
			// A directory at the output path makes opening the output fail.
			Directory.CreateDirectory ( other + ".aes" );
			Assert.Contains ( "入力/出力ファイルが開けません", Execute ( other, "secret" ) );

			string encrypted = MakeFile ( "d.txt" );
			Execute ( encrypted, "secret" );
			File.Delete ( encrypted );
			// A wrong password logs an error and leaves no plaintext file behind.
			Assert.Contains ( "なにかエラーが起きました", Execute ( encrypted + ".aes", "wrong" ) );
			Assert.False ( File.Exists ( encrypted ) );
		}

		/// <summary>
		/// 別の AppDomain で sCipher.exe を起動し、最初のアイドルでウィンドウのタイトルとラベルを読んで閉じる
		/// </summary>
		private static string[] Start ( params string[] args ) {
			string exe = typeof ( Form1 ).Assembly.Location;
			AppDomain domain = AppDomain.CreateDomain ( "sCipher", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName ( exe ) } );
			// The Idle handler is registered in the new domain before ExecuteAssembly.
			// ExecuteAssembly blocks until Application.Exit lets Main return.
			domain.DoCallBack ( ReadWindowOnIdle );
			domain.ExecuteAssembly ( exe, args );
			// Strings cross the domain boundary through SetData/GetData.
			string[] Result = { (string)domain.GetData ( "Text" ), (string)domain.GetData ( "label1" ) };
			AppDomain.Unload ( domain );
			return Result;
		}

		private static void ReadWindowOnIdle () {
			Application.Idle += ( sender, e ) => {
				// Controls["label1"] looks the label up by its Name.
				Form window = Application.OpenForms[ 0 ];
				AppDomain.CurrentDomain.SetData ( "Text", window.Text );
				AppDomain.CurrentDomain.SetData ( "label1", window.Controls[ "label1" ].Text );
				Application.Exit ();
			};
		}

		[Fact]
		public void StartWithWindowTitle () {
			string[] window = Start ();
			Assert.Contains ( "sCipher.exe ver.1.0.0.3 (Compiled ver.", window[ 0 ] );
			Assert.Equal ( "ファイル名", window[ 1 ] );

			string file = MakeFile ( "a.txt" );
			// A command-line argument sets the label in the same way as SetFileName.
			Assert.Equal ( "ファイル名: " + file, Start ( file )[ 1 ] );
		}
	}
}
