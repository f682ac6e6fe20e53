/*
 * Declares the required checkexe command-line argument, which the CommandLine library binds into
 * this property.
 */
using CommandLine;

namespace TimeClockOBMENOWebExtensions.Classes
{
    class CommandLineOptions
    {
        [Option("checkexe", Required = true, HelpText = "Name of the process that must be running.")]
        public string CheckExe { get; set; }
    }
}
