/*
 * Encrypts, decrypts, gzip-compresses or decompresses one file chosen by command-line argument or
 * drag and drop. SetFileName stores the path and rewrites label1, whose TextChanged handler, like
 * the password box's, calls textChanged to enable or disable Execute. button1_Click picks the
 * operation and output name from the input's extension (.gz, .aes, .gz.aes) and the check boxes.
 * It then chains FileStream, CryptoStream and GZipStream and copies input to output in one pass,
 * reporting progress and errors in textBoxLog.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO.Compression;

namespace sCipher {
	static class Program {
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main ( string[] args ) {
			Application.EnableVisualStyles ();
			Application.SetCompatibleTextRenderingDefault ( false );
			Form1 Aplication = new Form1 ();
			// Only the first argument is used; setting it before Run lets label1's TextChanged
			// handler compute the button state.
			if ( 0 < args.Length ) {
				Aplication.SetFileName ( args[ 0 ] );
			}
			Application.Run ( Aplication );
		}
	}


	public partial class Form1 : Form {

		/// <summary>
		/// Path of the input file; null until SetFileName runs, and button1_Click and textChanged
		/// both treat null or empty as no file.
		/// </summary>
		private string FileName;

		// .aesを後ろに付けるかどうかの判定用文字列
		private string ExtStr = ".aes";
		// .gzを入力ファイルにいれるかどうかの判定用文字列
		private string gzStr = ".gz";

		/// <summary>
		/// Used to cut the last extension off a name: split on '.', drop the last piece, and rejoin
		/// with dotStr.
		/// </summary>
		private char[] dotArgs = { '.' };
		private string dotStr = ".";

		public Form1 () {
			InitializeComponent ();

		}

		/// <summary>
		/// 実行ボタンがクリックされた場合のメソッド
		/// </summary>
		private void button1_Click ( object sender, EventArgs e ) {
			if ( (FileName != null) && (FileName != string.Empty) && (0 < FileName.Length) ) {
				if ( File.Exists ( FileName ) ) {
					string ResultFileName = "";
					bool ReadDecomp = false;
					bool WriteComp = true;
					bool WriteAES = true;
					bool Aesen = true;
					// OnlyGzip counts only while enabled, which checkBoxGzip_CheckedChanged allows
					// only when gzip is checked.
					if ( checkBoxNoEncrypt.Enabled == true ) {
						if ( checkBoxNoEncrypt.Checked == true ) {
							Aesen = false;
						}
					}

					// Extension tests ignore case and run in order, so the later .gz.aes test
					// overrides the other two. For a.txt.gz.aes, .gz is false, .aes sets WriteAES
					// false, then .gz.aes sets ReadDecomp true and WriteComp false: decrypt, then
					// decompress.
					if ( FileName.ToLower().EndsWith ( gzStr ) ) {
						ReadDecomp = true;
						WriteComp = false;
						Aesen = false;
					}
					if ( FileName.ToLower().EndsWith ( ExtStr ) ) {
						WriteAES = false;
						Aesen = true;
					}

					if ( FileName.ToLower().EndsWith ( gzStr + ExtStr ) ) {
						ReadDecomp = true;
						WriteComp = false;
						Aesen = true;
					}

					// Worked outputs: a.txt with gzip and a password becomes a.txt.gz.aes;
					// a.txt.aes and a.txt.gz become a.txt; a.txt.gz.aes loses .aes in the Aesen
					// branch and .gz in the !WriteComp branch, ending as a.txt.
					ResultFileName = FileName;

					if ( WriteComp && WriteAES ) {
						if ( checkBoxGzip.Checked == true ) {
							ResultFileName += gzStr;
						}
					}

					if ( Aesen ) {
						if ( WriteAES ) {
							ResultFileName += ExtStr;
						}
						else {
							// Keeps the original casing, e.g. a.txt.gz.aes splits into four pieces
							// and the first three rejoin as a.txt.gz.
							string[] arry = ResultFileName.Split ( dotArgs );
							arry[ arry.Length - 1 ] = "";
							ResultFileName = string.Join ( dotStr, arry, 0, arry.Length - 1 );
						}
					}

					if ( !WriteComp ) {
						string[] arry = ResultFileName.Split ( dotArgs );
						arry[ arry.Length - 1 ] = "";
						ResultFileName = string.Join ( dotStr, arry, 0, arry.Length - 1 );
					}

					// An existing output file is never overwritten; the run stops with a log
					// message instead.
					if ( System.IO.File.Exists ( ResultFileName ) == false ) {
						// 鍵チェック
						if ( !Aesen || (0 < textBoxPass.TextLength) ) {
							ICryptoTransform Encryptor = null;
							AesManaged aes = null;
							// 暗号化/復号
							if ( Aesen && (0 < textBoxPass.TextLength) ) {
								// パスワードを取得してハッシュ化
								byte[] sh256_key = null;
								// 暗号鍵の生成 CryptoStreamで使用
								byte[] salt = new byte[ 8 ];
								for ( int Counter = 0; Counter < salt.Length; ++Counter ) {
									salt[ Counter ] = 0;
								}
								sh256_key = System.Text.Encoding.UTF8.GetBytes ( textBoxPass.Text );

								// The key is derived from the UTF-8 password with
								// Rfc2898DeriveBytes at 1000 iterations, with fixed salt and IV,
								// so the same password rebuilds the same key and IV for
								// decryption.
								Rfc2898DeriveBytes rfc2898 = new Rfc2898DeriveBytes ( sh256_key, salt, 1000 );

								sh256_key = rfc2898.GetBytes ( 256 / 8 ); // 32バイトのキーができる
								byte[] iv = new byte[ 16 ];
								for ( int Counter = 0; Counter < iv.Length; ++Counter ) {
									iv[ Counter ] = 0;
								}

								aes = new AesManaged ();
								aes.BlockSize = 128;
								aes.IV = iv;
								aes.Key = sh256_key;
								aes.Mode = CipherMode.CBC;
								aes.Padding = PaddingMode.PKCS7;
								Encryptor = aes.CreateDecryptor ();
							}
							// InputFile and ResultFile keep the underlying FileStreams so the
							// catch blocks can close them after InputStream and ResultStream have
							// been wrapped.
							Stream InputFile = null;
							try {
								Stream InputStream = new FileStream ( FileName, FileMode.Open, FileAccess.Read );
								InputFile = InputStream;
								Stream ResultStream = new FileStream ( ResultFileName, FileMode.Create, FileAccess.Write );
								Stream ResultFile = ResultStream;
								// The write side layers GZipStream over CryptoStream over the
								// file, so data is compressed before it is encrypted; the read
								// side puts GZipStream over CryptoStream, so it is decrypted
								// before it is decompressed.
								try {
									if ( Aesen ) {
										if ( WriteAES ) {
											Encryptor = aes.CreateEncryptor ();
											ResultStream = new CryptoStream ( ResultStream, Encryptor, CryptoStreamMode.Write );
											textBoxLog.Text = ("暗号化\r\n");
										}
										else {
											Encryptor = aes.CreateDecryptor ();
											InputStream = new CryptoStream ( InputStream, Encryptor, CryptoStreamMode.Read );
											textBoxLog.Text = ("復号\r\n");
										}
									}
									if ( WriteComp && WriteAES ) {
										if ( checkBoxGzip.Checked == true ) {
											ResultStream = new GZipStream ( ResultStream, System.IO.Compression.CompressionMode.Compress );
											// When no encryption step ran, this message replaces
											// the log instead of appending to it.
											textBoxLog.Text = ( Aesen ? textBoxLog.Text : "" ) + "圧縮\r\n";
										}
									}
									if ( ReadDecomp ) {
										InputStream = new GZipStream ( InputStream, System.IO.Compression.CompressionMode.Decompress );
										textBoxLog.Text = ( Aesen ? textBoxLog.Text : "" ) + "解凍\r\n";
									}
									InputStream.CopyTo ( ResultStream );
									// Closing the outermost streams flushes each layer in turn,
									// writing the gzip trailer and the final padded AES block
									// before the file itself closes.
									InputStream.Close ();
									ResultStream.Close ();
									textBoxLog.Text += ( FileName + "\r\n →\r\n" + ResultFileName + "\r\n");
								}
								catch ( Exception exp ) {
									// A failure during the copy closes both files through their
									// base streams and deletes the partial output.
									textBoxLog.Text += ( "なにかエラーが起きました\r\n"+exp.ToString()+"\r\n");
									// 途中まで書いた出力ファイルは閉じて消す
									InputFile.Close ();
									ResultFile.Close ();
									File.Delete ( ResultFileName );
								}
							}
							catch {
								// Reached when a file cannot be opened; if only the output failed,
								// the already opened input is closed here.
								if ( InputFile != null ) {
									InputFile.Close ();
								}
								textBoxLog.Text += ("入力/出力ファイルが開けません\r\n");
							}

						}//パスワードが入っていない場合
						else {
							textBoxLog.Text += ("パスワードを指定してください\r\n");
							return;
						}
					}
					else {
						textBoxLog.Text += ( "出力ファイル "+ResultFileName+" が既に存在します\r\n");
						return;
					}
				}
				else {
					textBoxLog.Text += ( FileName + " が見つかりません\r\n");
					return;
				}
			}
			else {
				textBoxLog.Text += ("入力ファイルをドラッグなどして指定してください\r\n");
			}
		}

		/// <summary>
		/// Sets Copy only when every dragged path is an existing file; one directory or missing
		/// path returns early, leaving the drop refused.
		/// </summary>
		private void myDragEnter ( object sender, DragEventArgs e ) {
			//ドラッグ アンド ドロップ操作
			if ( e.Data.GetDataPresent ( DataFormats.FileDrop ) ) {
				//ドラッグしているオブジェクトがファイルの場合
				string[] fileNameArray = (string[])e.Data.GetData ( DataFormats.FileDrop );

				foreach ( string tempFileName in fileNameArray ) {
					// 特殊ファイルの存在チェック
					if ( false == File.Exists ( tempFileName ) ) {
						return;
					}
				}
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void myDragDrop ( object sender, DragEventArgs e ) {
			//ドロップ操作
			if ( e.Data.GetDataPresent ( DataFormats.FileDrop ) ) {
				// Only the first dropped file is taken.
				string[] fileNameArray = (string[])e.Data.GetData ( DataFormats.FileDrop );
				// テキストボックスの表示を変更
				SetFileName ( fileNameArray[ 0 ] );
			}
		}
		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void textBoxLog_DragDrop ( object sender, DragEventArgs e ) {
			// Each control and the form send drops to myDragDrop and drag-enters to myDragEnter,
			// so dropping anywhere on the window behaves the same.
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドロップが発生したとき
		/// </summary>
		private void button1_DragDrop ( object sender, DragEventArgs e ) {
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void checkBoxGzip_DragDrop ( object sender, DragEventArgs e ) {
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void textBoxPass_DragDrop ( object sender, DragEventArgs e ) {
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void label2_DragDrop ( object sender, DragEventArgs e ) {
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void label1_DragDrop ( object sender, DragEventArgs e ) {
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void Form1_DragDrop ( object sender, DragEventArgs e ) {
			myDragDrop ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void label1_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void label2_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void textBoxPass_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void checkBoxGzip_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void button1_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void textBoxLog_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// ドラッグを受け付けたとき
		/// </summary>
		private void Form1_DragEnter ( object sender, DragEventArgs e ) {
			myDragEnter ( sender, e );
		}

		/// <summary>
		/// Enables Execute when the input exists and a password is entered, or when the input ends
		/// in .gz and can be decompressed without one; otherwise disables it.
		/// </summary>
		private void textChanged () {
			if ( (FileName != null) && (FileName != string.Empty) && (0 < FileName.Length) ) {
				if ( File.Exists ( FileName ) ) {
					if ( 0 < textBoxPass.TextLength ) {
						button1.Enabled = true;
					}
					else {
						if ( FileName.ToLower ().EndsWith ( gzStr ) ) {
							button1.Enabled = true;
						}
						else {
							button1.Enabled = false;
						}
					}
				}
				else {
					button1.Enabled = false;
				}
			}
			else {
				button1.Enabled = false;
			}
		}

		/// <summary>
		/// テキスト変更
		/// </summary>
		private void label1_TextChanged ( object sender, EventArgs e ) {
			textChanged ();
		}



		/// <summary>
		/// パスワード変更
		/// </summary>
		private void textBoxPass_TextChanged ( object sender, EventArgs e ) {
			textChanged ();
		}

		/// <summary>
		/// Unchecking gzip also clears and disables OnlyGzip, keeping it usable only with gzip on.
		/// </summary>
		private void checkBoxGzip_CheckedChanged ( object sender, EventArgs e ) {
			if ( checkBoxGzip.Checked == true ) {
				checkBoxNoEncrypt.Enabled = true;
			}
			else {
				checkBoxNoEncrypt.Checked = false;
				checkBoxNoEncrypt.Enabled = false;
			}
		}

		/// <summary>
		/// Checking OnlyGzip enables Execute without a password; button1_Click still checks that
		/// the file exists. Unchecking falls back to the textChanged rule.
		/// </summary>
		private void checkBoxNoEncrypt_CheckedChanged ( object sender, EventArgs e ) {
			if ( checkBoxNoEncrypt.Checked == true ) {
				button1.Enabled = true;
			}
			else {
				textChanged ();
			}
		}

		/// <summary>
		/// Form1がロードされる時の処理
		/// </summary>
		private void Form1_Load ( object sender, EventArgs e ) {
			// The title bar shows the version line from GetVersion.ToStr.
			this.Text = jp.dip.rocketeer.Common.GetVersion.ToStr();
		}

		public void SetFileName ( string iStr )
		{
			FileName = iStr;
			// label1.Tag holds the fixed caption, so each call rebuilds the text from it instead
			// of appending; the text change then triggers textChanged.
			label1.Text = label1.Tag.ToString () + ": " + FileName;
		}
	}
}
