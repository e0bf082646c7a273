using System;
using System.Windows.Forms;

namespace DllShare
{
    /// <summary>
    /// Static helpers used by the version check below.
    /// </summary>
    public static class CFunction
    {
        /// <summary>
        /// Convert.ToString returns an empty string for a null object, so callers never get null
        /// back.
        /// </summary>
        public static string ObjectToString(object Data)
        {
            return Convert.ToString(Data);
        }

        /// <summary>
        /// The version file is downloaded to, and then read from, this per-user application data
        /// folder.
        /// </summary>
        public static string GetUserAppDataPath()
        {
            return Application.UserAppDataPath;
        }
    }
    /// <summary>
    /// Holds the result of a version lookup: Version is set on a match and Message on a failure,
    /// and both stay null when the name is not found.
    /// </summary>
    internal class CGetLatestVersionData
    {
        internal string Version;
        internal string Message;
    }
    internal class CGetLatestVersion
    {
        /// <summary>
        /// Downloads the version list, then scans it line by line for the first line whose first
        /// field equals AppName, and returns that line's second field.
        /// </summary>
        static public CGetLatestVersionData GetLatestVersion(string AppName)
        {
            CGetLatestVersionData Result = new();
            using System.Net.WebClient wc = new();
            try
            {
                // 公開サーバから最新情報をダウンロード
                wc.DownloadFile(CPassword.SupportWebAddress + @"\VersionCheck.txt", CFunction.GetUserAppDataPath() + @"\VersionCheck.txt");
            }
            catch
            {
                // A failed download returns at once, so a file left from an earlier run is never
                // read.
                Result.Message = "WEBサーバにアクセスできません。";
                return Result;
            }
            try
            {
                // バージョン確認ファイルを開く
                using (System.IO.FileStream Stream = new(CFunction.GetUserAppDataPath() + @"\VersionCheck.txt", System.IO.FileMode.Open))
                {
                    while (true)
                    {
                        // アプリケーション名、バージョンを取得
                        string Data = CFile.CSVDataLoad(Stream);
                        // A null or empty line ends the scan.
                        if (string.IsNullOrEmpty(Data) == true)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(Data) == false)
                        {
                            // A line may hold at most two fields, because a third comma-separated
                            // field indexes past this buffer and the exception is handled by the
                            // outer catch.
                            string[] StringBuff = new string[2];
                            for (int n = 0; n < 2; n++)
                            {
                                StringBuff[n] = string.Empty;
                            }
                            int Start = 0;
                            int CommaPosition = 0;
                            bool Last = false;
                            // For example, "App,1.2" yields "App" and "1.2", while a line with no
                            // comma becomes one field and the second stays empty.
                            for (int ItemCount = 0; Last != true; ItemCount++)
                            {
                                CommaPosition = Data.IndexOf(',', Start);
                                if (CommaPosition < 0)
                                {
                                    CommaPosition = Data.Length;
                                    Last = true;
                                }
                                StringBuff[ItemCount] = Data.Substring(Start, CommaPosition - Start);
                                Start = CommaPosition + 1;
                            }
                            // The comparison is exact and case-sensitive.
                            if (StringBuff[0] == AppName)
                            {
                                Result.Version = StringBuff[1];
                                return Result;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure while opening or parsing the file sets this message.
                Result.Message = "バージョン情報を取得できません。";
            }
            return Result;
        }
    }
}
