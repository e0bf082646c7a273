/*
 * Static helpers that copy a stream into a file, or delete a file if it exists.
 */
using System.IO;
using System.Windows.Forms;

namespace DllShare
{
	public class CStream
	{
		public static void SaveFileStream(string FileName, Stream Picture)
		{
			if (!string.IsNullOrEmpty(FileName)&&(Picture!=null))
			{
				// FileMode.Create overwrites any existing file, and copying starts at the stream's
				// current position.
				using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
				{
					Picture.CopyTo(fs);
				}
			}
		}

		public static void DeleteFile(string FileName)
		{
			if (File.Exists(FileName))
			{
				File.Delete(FileName);
			}
		}
	}
}
