/*
 * Starts a single-instance Windows Forms application. A named mutex lets only the first process
 * proceed, which parses command-line arguments into options and hands them to the shared
 * WebExtensionsService singleton. The main form runs only when the service's processRunning check
 * succeeds. On exit, a handler logs and joins each uploader thread the service tracks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TimeClockOBMENOWebExtensions.Classes;
using System.Threading;

namespace TimeClockOBMENOWebExtensions
{
    static class Program
    {
        static Mutex mutex = new Mutex(true, "{B5024521-7512-40C2-98BF-11EB82CDCA5B}");
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            CommandLineOptions commandLineOptions = new CommandLineOptions();
            WebExtensionsService wes = WebExtensionsService.Instance;

            Application.ApplicationExit+=new EventHandler(OnApplicationExit);

            // The zero timeout makes a later instance get false at once and leave Main without
            // logging. The first instance already owns the mutex from its creation, so its wait
            // succeeds immediately.
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                if (CommandLine.Parser.Default.ParseArguments(() => commandLineOptions, args).Tag == CommandLine.ParserResultType.Parsed)
                {
                    wes.mapCommandLineOptions(commandLineOptions);
                    Application.SetCompatibleTextRenderingDefault(false);

                    if (wes.processRunning())
                    {
                        wes.writeLog("CheckExe Process Running setting bReadyToUpload to true");
                        // The flag is set before Application.Run, so the form starts with it
                        // already true.
                        wes.bReadyToUpload = true;
                        Application.Run(new frmMain());
                    }
                    else
                    {
                        wes.writeLog("CheckExe Process Not Running");
                    }
                }
                else
                {
                    wes.writeLog("Invalid CommandLine Parameters");
                    Application.Exit();
                }
            }
        }
        private static void OnApplicationExit(Object sender, EventArgs e)
        {
            WebExtensionsService wes = WebExtensionsService.Instance;

                wes.writeLog("Closing TimeClockOBMENOWebExtensions");
                // Join blocks until each thread ends, so each line is logged only after that
                // thread has finished.
                foreach (KeyValuePair<String, Thread> th in wes.UploaderThreads)
                {
                    th.Value.Join();
                    wes.writeLog("Waiting for " + th.Key + " uploader thread to finish");
                }
                wes.writeLog("Closed TimeClockOBMENOWebExtensions");
        }
    }
}
