/*
 * Keeps program-wide state behind one shared static instance: the name of a process to watch,
 * taken from parsed options, plus a map of uploader threads by string key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TimeClockOBMENOWebExtensions.Classes
{
    class WebExtensionsService
    {
        public static readonly WebExtensionsService Instance = new WebExtensionsService();

        public bool bReadyToUpload;
        public Dictionary<String, Thread> UploaderThreads = new Dictionary<String, Thread>();
        private String checkExe;

        /// <summary>
        /// Call this before processRunning, which reads the stored name.
        /// </summary>
        public void mapCommandLineOptions(CommandLineOptions options)
        {
            checkExe = options.CheckExe;
        }

        public bool processRunning()
        {
            // Strips folder and extension first, so "C:\x\app.exe" checks for processes named
            // "app".
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(checkExe)).Length > 0;
        }

        public void writeLog(String message)
        {
            // Appends one timestamped line to a log file beside the executable, creating the file
            // if absent.
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TimeClockOBMENOWebExtensions.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
