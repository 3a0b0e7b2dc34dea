/*
 * Runs the built terminal program as a child process in a temporary folder holding FleetState.txt
 * and types one menu choice on standard input. It then checks the console text, exit code,
 * generated statistics file or error log.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace HostFleetAnalyzer.Tests
{
    public class TerminalTests
    {
        private static string Run(string fleetState, string choice, out string folder, out int exitCode)
        {
            folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "FleetState.txt"), fleetState);

            var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "FleetStateAnalyzer.Terminal.dll"))
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // Pointing XDG_DATA_HOME at the temp folder is what lets the error test find the log
            // under FleetStateAnalyzer.Terminal/log.txt in that same folder.
            start.Environment["XDG_DATA_HOME"] = folder;

            using (var process = Process.Start(start))
            {
                process.StandardInput.WriteLine(choice);
                // Closing input after the single choice gives the program end of input instead of
                // leaving it waiting for another line.
                process.StandardInput.Close();
                // Output is drained before WaitForExit so a full stdout pipe cannot stall the
                // child while the parent waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output;
            }
        }

        [Fact]
        public void ChoiceOne_GeneratesStatistics()
        {
            string output = Run("1,M1,2,0,0\n2,M2,2,1,1\n3,M3,3,1,1,0\n", "1", out string folder, out _);

            Assert.Contains("Statistics generated successfully.", output);
            // The M3 host has slots 1,1,0, so one free slot, giving MOST FILLED M3=1,1.
            Assert.Equal(new[] { "EMPTY: M1=1; M2=0; M3=0;", "FULL: M1=0; M2=1; M3=0;", "MOST FILLED: M1=0,0; M2=0,0; M3=1,1;" },
                File.ReadAllLines(Path.Combine(folder, "Statistics.txt")));
        }

        [Fact]
        public void ChoiceThree_Exits()
        {
            string output = Run("1,M1,2,0,0\n", "3", out _, out int exitCode);

            Assert.Equal(0, exitCode);
            Assert.Contains("Good bye!", output);
        }

        [Fact]
        public void ChoiceOne_OnMalformedFile_ShowsAndLogsError()
        {
            string output = Run("1,M1,x,0\n", "1", out string folder, out _);

            const string message = "'x' is not a valid total slot number.";
            Assert.Contains(message, output);
            Assert.Contains(message, File.ReadAllText(Path.Combine(folder, "FleetStateAnalyzer.Terminal", "log.txt")));
        }
    }
}
