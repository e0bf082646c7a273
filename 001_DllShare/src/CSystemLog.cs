/*
 * Appends each message as one line, prefixed with the local time, to SystemLog.txt in the user's
 * application data folder.
 */
using System;
using System.IO;

namespace DllShare
{
    public static class CSystemLog
    {
        public static void WriteMessage(string Message)
        {
            File.AppendAllText(CFunction.GetUserAppDataPath() + "\\SystemLog.txt", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + Message + Environment.NewLine);
        }
    }
}
