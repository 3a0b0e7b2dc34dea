/*
 * Shows a console menu that either generates statistics, clears the screen or exits, and loops
 * until one of them ends it. Choosing statistics hands two fixed file names to Statistics.Generate
 * and then ends the loop. Each of the three caught exception types is printed, appended to a log
 * file under the local application data folder, and lets the user retry or quit with Esc. Any
 * other exception reaches the domain-wide handler, which logs it and ends the process with exit
 * code 1.
 */
using HostFleetAnalyzer.Reporting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
namespace HostFleetAnalyzer.Terminal {
    class Program {

        static void Main(string[] args) {
            // Registered before the loop so that any exception the three catch blocks below don't
            // handle is still logged and ends the process with code 1.
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(ProcessUnhandledException);

            // Menu keys are compared as trimmed strings, so " 1 " selects statistics but "01" is
            // treated as invalid.
            var menu1Statistics = "1";
            var menu2Reset = "2";
            var menu3Exit = "3";

            var availableMenus = new List<string> {
                menu1Statistics,
                menu2Reset,
                menu3Exit
            };

            string userChoice = string.Empty;
            do {
                try {
                    Console.WriteLine("Welcome on Host Fleet Analyzer!");
                    Console.WriteLine();
                    Console.WriteLine(menu1Statistics + " - Generate Statistics");
                    Console.WriteLine(menu2Reset + " - Reset Screen");
                    Console.WriteLine(menu3Exit + " - Exit");

                    Console.WriteLine();
                    Console.Write("Enter a choice: ");
                    userChoice = Console.ReadLine().Trim();
                    if (availableMenus.Contains(userChoice)) {
                        if (userChoice == menu1Statistics) {

                            Console.WriteLine();
                            Console.WriteLine("Generating Statistics...");

                            // Both names are relative, so they are resolved against the process's
                            // current working directory rather than the executable's folder.
                            Reporting.Statistics.Generate("FleetState.txt", "Statistics.txt");

                            Console.WriteLine("Statistics generated successfully.");
                            Console.WriteLine();

                            // Program will exit.
                            break;
                        }
                        else if (userChoice == menu2Reset) {
                            Console.Clear();
                        }
                        else {
                            // Program will exit.
                            Console.WriteLine();
                            break;
                        }
                    }
                    else {
                        Console.WriteLine();
                        Console.WriteLine("Invalid choice. Press any key to try again, or <ESC> to exit.");
                        // Esc ends the loop; any other key clears the screen and the menu is shown
                        // again.
                        if (Console.ReadKey().Key == ConsoleKey.Escape) {
                            break;
                        }
                        else {
                            Console.Clear();
                        }
                    }
                }
                catch (StatisticsException ex) {
                    // All three catch blocks behave the same way: HandleException returns true on
                    // Esc, which ends the loop; otherwise the screen is cleared and the menu is
                    // redisplayed.
                    if (HandleException(ex)) {
                        break;
                    } else {
                        Console.Clear();
                    }
                } 
                catch (UnauthorizedAccessException ex) {
                    if (HandleException(ex)) {
                        break;
                    } else {
                        Console.Clear();
                    }
                }
                catch (FileNotFoundException ex) {
                    if (HandleException(ex)) {
                        break;
                    } else {
                        Console.Clear();
                    }
                }
            } while (userChoice.Trim() != menu3Exit);

            Console.WriteLine();
            Console.WriteLine("Thanks for have used Host Fleet Analyzer. Good bye!");
            Console.WriteLine();
            // Waits for Enter so the farewell text stays visible before Main returns.
            Console.ReadLine();
        }

        static string GetProductName(Type type) {
            if (type == null) {
                throw new ArgumentNullException("type");
            }

            // Stays empty when the assembly has no product attribute, and Path.Combine with an
            // empty name then places the log directly in the local application data folder.
            string result = string.Empty;
            object[] attribs = type.Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true);

            if (attribs != null && attribs.Length > 0) {
                result = (attribs[0] as AssemblyProductAttribute).Product;
            }
            return result;
        }

        static bool HandleException(Exception e) {
            Console.WriteLine();
            Console.WriteLine(e.Message);
            LogException(e);
            Console.WriteLine();
            Console.WriteLine("Press any key to try again, or <ESC> to exit.");
            Console.WriteLine();
            // Prints the message and logs the full exception before asking, so the log entry
            // exists whichever key is pressed.
            return Console.ReadKey().Key == ConsoleKey.Escape;
        }

        static string GetLogFilePath() {
            string logFileName = "log.txt";
            // For example, a product name of "Analyzer" gives a path like
            // LocalApplicationData\Analyzer\log.txt, and the folder is created on first use.
            string localDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string productName = GetProductName(typeof(Program));
            string appDataPath = Path.Combine(localDataFolderPath, productName);
            if (!Directory.Exists(appDataPath)) {
                Directory.CreateDirectory(appDataPath);
            }
            return Path.Combine(appDataPath, logFileName);
        }

        static void LogException(Exception e) {
            string logFilePath = GetLogFilePath();

            StreamWriter tw = null;
            if (!File.Exists(logFilePath)) {
                tw = File.CreateText(logFilePath);
            }
            else {
                tw = File.AppendText(logFilePath);
            }
            try {
                // Each entry is one UTC timestamp in the sortable "s" format followed by
                // e.ToString(), which includes the exception type, message and stack trace;
                // entries accumulate across runs.
                tw.WriteLine(string.Format("[{0}] {1}", DateTime.UtcNow.ToString("s"), e));
            }
            finally {
                // Closing in finally releases the file handle even if the write throws.
                tw.Close();
            }
        }

        static void ProcessUnhandledException(object sender, UnhandledExceptionEventArgs e) {
            Console.WriteLine("Sorry. An unexpected error occurred. For more details, you can check the '{0}' file.", GetLogFilePath());
            Console.WriteLine("The application will now exit.");
            // A thrown object that isn't an Exception becomes null here and is written as an empty
            // entry after the timestamp.
            LogException(e.ExceptionObject as Exception);
            Console.ReadLine();
            // Ends the process immediately with a nonzero code once the user has pressed Enter.
            Environment.Exit(1);
        }
    }
}
