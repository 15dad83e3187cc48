/*
 * Appends one line to log.txt beside the program, prefixed with caller-supplied time text.
 */
using System;
using System.IO;

namespace HH.Project.Utils.Log
{
    public static class LogHelper
    {
        public static void WriteLog(string time, string message)
        {
            File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "log.txt"), $"{time} {message}{Environment.NewLine}");
        }
    }
}
