/*
 * Appends an exception's full text to a log file named by the current UTC date, creating that file
 * on the first error of the day.
 */
using System;
using System.IO;


namespace ELRIFEN_Utils
{
    public static class Log
    {
        public static void LogError(Exception e){
            DateTime current = DateTime.UtcNow;

            // Month and day are not zero-padded; the folder must already exist, since neither
            // branch creates it.
            string path = @"c:\Logs\RALRELIA_LOGS\[" + current.Year + "-" +
                current.Month + "-" + current.Day + "] WS_Exceptions.txt";
            if(!File.Exists(path))
            {
                using (StreamWriter writer = File.CreateText(path))
                {
                    writer.WriteLine(e.ToString());
                }
            }else{
                using(StreamWriter writer = new StreamWriter(path, true))
                {
                    writer.WriteLine(e.ToString());
                }

            }
        }
    }
    
}
