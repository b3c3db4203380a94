/*
 * Appends lines to Fancy.log in the user's temp folder, opening and closing the file for each
 * line; ClearLog deletes the file, and the next AddLine creates it again.
 */
using System;
using System.IO;

namespace ValroRo.Shell 
{
    public static class logger 
    {
        /// <summary>
        /// GetTempPath already ends with a backslash, so the doubled separator is collapsed.
        /// </summary>
        private static string logfilename = $@"{Path.GetTempPath()}\{"Fancy.log"}".Replace(@"\\", @"\");

        public static void AddLine(string line) 
        {
            using (StreamWriter sw = File.AppendText(logfilename)) 
            {
                sw.WriteLine(line);
            }
        }

        public static void ClearLog() 
        {
            if (File.Exists(logfilename)) 
            {
                File.Delete(logfilename);
            }
        }
    }
}
