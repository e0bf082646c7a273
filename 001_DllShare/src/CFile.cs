/*
 * Static file helpers that classify names by extension, load a whole file into a CBuffer, compare
 * files by MD5, and make names valid. They also delete files, restore a settings file from its
 * backup and read CSV lines. LoadFileSet, FileBackup and LoadErrorAction share a ref flag that
 * decides when the backup replaces the data file. Most helpers report failure by returning null or
 * false or by showing a MessageBox.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using System.Security.Cryptography;

namespace DllShare
{
	public enum FileType { BMP, JPG, GIF, TIF, WPD, OHTER };

    public static class CFile
	{
		/// <summary>
		/// Matching ignores case through ToUpper. ".TIFF" and any unlisted extension give
		/// FileType.OHTER.
		/// </summary>
		public static FileType GetFileType( string FileName )
		{
			string extension = Path.GetExtension(FileName).ToUpper();
			switch( extension )
			{
				case ".BMP":
					return FileType.BMP;
				case ".JPG":
				case ".JPEG":
					return FileType.JPG;
				case ".GIF":
					return FileType.GIF;
				case ".TIF":
					return FileType.TIF;
				case ".WPD":
					return FileType.WPD;
			}
			return FileType.OHTER;
		}

		public static bool CheckPictureFile( string FileName )
		{
			string extension = Path.GetExtension(FileName).ToUpper();
			switch( extension )
			{
				case ".BMP":
				case ".JPG":
				case ".JPEG":
				case ".GIF":
				case ".TIF":
					return true;
			}

			return false;
		}

		public static bool CheckJPGFile( string FileName )
		{
			string extension = Path.GetExtension(FileName).ToUpper();
			switch( extension )
			{
				case ".JPG":
				case ".JPEG":
					return true;
			}

			return false;
		}

		/// <summary>
		/// Sizes the CBuffer from the stream length and fills its own array with a single Read
		/// call. Any failure, including a missing file, returns null.
		/// </summary>
		public static CBuffer GetFileData( string FileName )
		{
			try
			{
				using( FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read) )
				{
					CBuffer buffer = new CBuffer((int)fileStream.Length);
					fileStream.Read(buffer.GetBuffer(), 0, (int)fileStream.Length );
					return buffer;
				}
			}catch
			{
				return null;
			}
		}

		/// <summary>
		/// Errors from opening either file are not caught here. The two MD5 hashes are compared
		/// byte by byte.
		/// </summary>
		public static bool CheckFileHash( string FileName1, string FileName2 )
		{
			byte[] hash1 = GetFileHash(FileName1);
			byte[] hash2 = GetFileHash(FileName2);

			if( hash1.Length != hash2.Length )
				return false;

			for( int i = 0; i < hash1.Length; i++ )
				if( hash1[i] != hash2[i] )
					return false;

			return true;
		}

		private static byte[] GetFileHash( string FileName)
		{
			// FileModeには、Open なので、ファイルが存在しないと自動的に例外
			// FileAccess.Read

			// FileStream インスタンスの作成+オペレーションの実行+FileStream のクローズ
			using(FileStream r = new FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
			{
				using(MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider())
				{
					return csp.ComputeHash(r);
				}
			}
		}

		/// <summary>
		/// Replaces invalid file-name characters with "_" one at a time until none remain, so
		/// "a:b?.txt" becomes "a_b_.txt". Null or empty input returns null.
		/// </summary>
		public static string GetFileNameCheck( string FileName )
		{
			if( !String.IsNullOrEmpty( FileName ) )
			{
				string s = FileName;
				Char[] Malchar = Path.GetInvalidFileNameChars();

				//	Illegal character check
				while( true )
				{
					int i = s.IndexOfAny( Malchar );
					if( i < 0 ) break;
					s = s.Remove( i, 1);
					s = s.Insert( i, "_" );
				}

				return s;
			}

			return null;
		}

		public static bool CheckRecycle( string TargetDir )
		{
			return TargetDir.IndexOf( "\\$RECYCLE", StringComparison.OrdinalIgnoreCase ) >= 0;
		}

		/// <summary>
		/// Integer division plus one, so 1500 gives "2 KB", 1000 gives "2 KB" and 250000000 gives
		/// "251 MB". Sizes up to 100000000 stay in KB.
		/// </summary>
		public static string GetSizeString(long Size)
		{
			string st;

			if(Size > 100000000)
				st = CFunction.ObjectToString(Size/1000000+1) + " MB";
			else
				st = CFunction.ObjectToString(Size/1000+1) + " KB";

			return st;
		}

		public static void SaveFileStream( string FileName, System.IO.Stream Picture )
		{
			if( !string.IsNullOrEmpty(FileName) && Picture != null )
			{
				using( FileStream fs = new FileStream(FileName,FileMode.Create,FileAccess.Write) )
				{
					Picture.Position = 0;
					Picture.CopyTo(fs);
				}
			}
		}

		public static void DeleteFile( string FileName )
		{
			if( File.Exists(FileName) )
			{
				try
				{
					// Deletes permanently rather than to the recycle bin. A user cancel is
					// ignored, and other errors are shown in a message box.
					FileSystem.DeleteFile( FileName, UIOption.AllDialogs, RecycleOption.DeletePermanently, UICancelOption.DoNothing );
				}catch( Exception ex )
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		//  設定ファイル初期化
		public static bool LoadFileSet(ref bool BackUpLoadReq, string DataFileName, string BackUpFileName)
		{
			//  バックアップロードでなければ設定ファイルが存在するか確認
			if(!BackUpLoadReq)
			{
				// A missing data file switches the caller's flag to backup mode. The flag stays
				// set after return.
				if(!File.Exists(DataFileName))
					BackUpLoadReq = true;
			}

			if(BackUpLoadReq)
			{
				try
				{
					DeleteFile( DataFileName );
				}
				catch{}

				if(File.Exists(BackUpFileName))
					File.Copy(BackUpFileName, DataFileName, true);
				else
					return false;
			}
			return true;
		}

		//  バックアップをとる
		public static void FileBackup(string FileName, string BackUpFileName)
		{
			try
			{
				//  バックアップを取る
				File.Copy(FileName, BackUpFileName, true);
			}
			catch{}
		}

		/// <summary>
		/// A first failure sets the flag so the next load uses the backup. A failure while already
		/// loading the backup clears the flag and reports that the data will be initialized.
		/// </summary>
		public static void LoadErrorAction(ref bool BackUpLoadReq, string st)
		{
			if(!BackUpLoadReq)
			{
				BackUpLoadReq = true;
				MessageBox.Show(st + "が破損しています。\nバックアップファイルをロードします。");
			}
			else
			{
				BackUpLoadReq = false;
				MessageBox.Show("バックアップファイルが破損しています。\n初期化します。");
			}
		}

		// CSVファイル関連
		public static string CSVDataLoad( Stream CSVFile)
		{
			// Reads one line byte by byte: CR is skipped and LF ends the line without being
			// included. EOF returns the partial last line, or null if nothing was read. At 1000
			// bytes a message box appears and those bytes are returned, leaving the rest of the
			// line in the stream.
			int	i = 0;
			int b;

			//	"1行読み"（"ここまで"）
			byte[] line = new Byte[1000];

			try
			{
				while (true)
				{
					// 読み取り
					b = CSVFile.ReadByte();

					//  CRは無視
					if (b == '\x0d') continue;

					// LFで終了
					if (b == '\x0a') break;

					//  EOF？（改行のない最終行はそのまま返す）
					if (b < 0)
					{
						if (i == 0) return null;
						break;
					}

					line[i] = (byte)b;
					i++;

					// 文字数でチェック
					if( i >= 1000 )
					{
						System.Windows.Forms.MessageBox.Show("CSVファイルが破損しています。");
						break;
					}
				}
				string s = System.Text.Encoding.Default.GetString(line, 0, i);
				return(s);
			}
			catch
			{
				return null;
			}
		}

        public static string SetDir( string Dir, string Add )
        {
			string s = Dir + "\\" + Add;
			if( !Directory.Exists(s) ) Directory.CreateDirectory(s);
			
			return s;
		}
    }
}
