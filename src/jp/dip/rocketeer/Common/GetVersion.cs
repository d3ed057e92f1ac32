/*
 * Collects version details of the running program: its file name and folder, file version,
 * build-time and run-time runtime versions, and process bitness. ToStrMain fills a six-element
 * array and ToStr formats it into one display line.
 */
using System;

using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection; // Location等

namespace jp.dip.rocketeer.Common {
	public class GetVersion {
		/// <summary>
		/// アプリケーションバージョンを文字列で返す　例：test.exe ver.1.0.0.1 (Compiled ver.v2.0.50727/Run ver.v2.0.50727{(Win64)})
		/// </summary>
		public static string ToStr () {
			string Result = "";

			string[] ParamStrs = ToStrMain ();
			// Element 1, the folder, is not used here; element 5 already has parentheses, so the
			// output ends like {(Win64)}.
			Result = ParamStrs[ 0 ] + " ver." + ParamStrs[ 2 ] + " (Compiled ver." + ParamStrs[ 3 ] + "/Run ver." + ParamStrs[ 4 ] + "{" + ParamStrs[ 5 ] + "})";

			return ( Result );
		}

		/// <summary>
		/// アプリケーションバージョンを文字列配列で返す　[0]=実行ファイル名 [1]=パス　[2]=VersionString　[3]コンパイル時ランタイムバージョン　[4]実行時ランタイムバージョン　[5]ポインタサイズ文字列（Win32/Win64/IntPtr.Size=何か）
		/// </summary>
		public static string[] ToStrMain () {
			string[] Result = new string[ 6 ];
			for ( int Counter = 0; Counter < Result.Length; ++Counter ) {
				Result[ Counter ] = "";
			}

			// バージョン情報を格納するFileVersionInfo
			FileVersionInfo Version = FileVersionInfo.GetVersionInfo ( Assembly.GetExecutingAssembly ().Location );
			// The file version comes from the assembly holding this code, while the name and path
			// come from the entry assembly.
			Assembly AsmInfo = Assembly.GetEntryAssembly ();
			string Path = AsmInfo.Location;
			// 実行形式名、パス、バージョンが欲しい場合
			string[] Paths = Path.Split ( '\\' );
			// For C:\app\test.exe the last piece test.exe is the name; blanking it and rejoining
			// leaves C:\app\ with a trailing backslash.
			Result[ 0 ] = Paths[ Paths.Length - 1 ];
			Paths[ Paths.Length - 1 ] = "";
			Result[ 1 ] = string.Join ( "\\", Paths );
			Result[ 2 ] = Version.FileVersion;

			// コンパイル時のランタイムバージョン
			Result[ 3 ] = Assembly.GetExecutingAssembly ().ImageRuntimeVersion;
			// 実行時のランタイムバージョン
			Result[ 4 ] = System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion ();
			// ポインタサイズ
			// 32bitの場合
			if ( IntPtr.Size == 4 ) {
				Result[ 5 ] = "(Win32)";
			}
			// 64bitの場合
			else if ( IntPtr.Size == 8 ) {
				Result[ 5 ] = "(Win64)";
			}
			// 何か分からない場合
			else {
				Result[ 5 ] = "(IntPtr.Size=" + IntPtr.Size.ToString () + ")";
			}

			return ( Result );
		}
	}
}
