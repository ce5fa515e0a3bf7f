/*
 * Starts EleInvoicePrint.exe under mono as a separate process and presses keys in its windows
 * through xdotool. The tests then check the exit code and the files and registry values the
 * program leaves behind. Each test builds a Run, which copies the test binaries into a fresh
 * folder and can also compile an AutoUpdate.exe beside them. Every start gets its own HOME and an
 * http_proxy aimed at TestEnv.StandInPort, where tests post newest_version.txt before starting.
 * Keys must be called in the order the program opens its windows, because each call waits for the
 * window with that exact title.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The program started as a user starts it (its own process, in a folder of its own, with the
    /// stand-ins), its windows answered with the keyboard through xdotool.
    /// </summary>
    public class ProgramStartTests : TestBase
    {
        /// <summary>
        /// Owns one test's folders and every process it starts; used in a using block so Dispose
        /// runs even when an assertion fails.
        /// </summary>
        private class Run : IDisposable
        {
            /// <summary>
            /// Working directory of the program; the tests look here for AutoUpdate.log and
            /// Backup/Auto.
            /// </summary>
            public readonly string Dir = TestEnv.NewDir();
            /// <summary>
            /// Passed to the program as HOME, so the Mono registry under .mono is separate for each
            /// test, and ChkUpdDate reads from it.
            /// </summary>
            public readonly string Home = TestEnv.NewDir();
            private readonly System.Collections.Generic.List<Process> started = new System.Collections.Generic.List<Process>();

            public Run(bool withUpdater)
            {
                // Done first in the constructor, so it has happened before any Start sends traffic
                // to that port.
                TestEnv.StartStandIn();
                string bin = Path.GetDirectoryName(typeof(ProgramStartTests).Assembly.Location);
                // Only DLLs, .so libraries, the program and TaxCodeTab.db are copied; SysConf.db
                // is not, so a test that needs it writes one into Dir itself.
                foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".so") || f.EndsWith("EleInvoicePrint.exe") || f.EndsWith("TaxCodeTab.db")))
                {
                    File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
                }
                if (withUpdater)
                {
                    // Only the updater tests ask for this; the other tests run with no
                    // AutoUpdate.exe in Dir.
                    Process mcs = Process.Start(new ProcessStartInfo("mcs", "-nologo -out:\"" + Path.Combine(Dir, "AutoUpdate.exe") + "\" \"" + TestEnv.RepoFile("stubs/AutoUpdate.cs") + "\"") { UseShellExecute = false });
                    // Fails the test if compiling takes longer than two minutes.
                    Assert.True(mcs.WaitForExit(120000));
                }
            }

            public Process Start()
            {
                // Stdout is redirected and drained asynchronously below, so the child never blocks
                // on a full pipe.
                ProcessStartInfo info = new ProcessStartInfo("mono", "EleInvoicePrint.exe") { UseShellExecute = false, WorkingDirectory = Dir, RedirectStandardOutput = true };
                info.EnvironmentVariables["HOME"] = Home;
                // Routes the program's HTTP requests to the local port, where the tests set
                // newest_version.txt.
                info.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + TestEnv.StandInPort;
                // MONO_IOMAP=all makes Mono match file paths case-insensitively and accept
                // backslashes.
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                Process process = Process.Start(info);
                process.BeginOutputReadLine();
                started.Add(process);
                return process;
            }

            public void Dispose()
            {
                // Kills only the processes still running, since Kill on a process that has ended
                // throws.
                foreach (Process p in started.Where(p => !p.HasExited)) { p.Kill(); }
                TestEnv.PostStandIn("/standin/set", "name=newest_version.txt&value=1.6.2.0");
            }
        }

        /// <summary>
        /// Runs xdotool once and returns its stdout trimmed, e.g. a window name without its
        /// newline, so Keys can compare it with == against a title.
        /// </summary>
        private static string Xdo(string args)
        {
            Process xdo = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            // Stdout is read to the end before WaitForExit, because waiting first could stall if
            // xdotool filled the pipe.
            string output = xdo.StandardOutput.ReadToEnd();
            xdo.WaitForExit();
            return output.Trim();
        }

        /// <summary>
        /// Waits for a window of the program by its title, brings it to the keyboard and presses keys.
        /// </summary>
        private static void Keys(string title, params string[] keys)
        {
            string window = "";
            // Polls every 300 ms until a window with exactly this name shows up; the search lists
            // every named window and keeps the last match.
            for (DateTime end = DateTime.Now.AddSeconds(60); window.Length == 0; Thread.Sleep(300))
            {
                // Checked before each search, so a window that never appears fails the test after
                // 60 s with its title in the message.
                Assert.True(DateTime.Now < end, "no window \"" + title + "\"");
                // titles are matched here, not passed to xdotool: its arguments don't carry Chinese under every locale
                window = Xdo("search --name .").Split('\n').LastOrDefault(id => id.Length > 0 && Xdo("getwindowname " + id) == title) ?? "";
            }
            // Half a second after the window is found, it is focused; pauses of 300 ms after focus
            // and 200 ms after each key keep the keys arriving one at a time.
            Thread.Sleep(500);
            Xdo("windowfocus " + window);
            Thread.Sleep(300);
            foreach (string key in keys)
            {
                Xdo("key " + key);
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Returns the XML Mono keeps for this CurrentUser key under the run's HOME, or "" if the
        /// program never wrote the key; the tests only search it for ChkUpdDate.
        /// </summary>
        private static string ChkUpdDate(Run run)
        {
            string values = Path.Combine(run.Home, ".mono/registry/CurrentUser/software/microsoft/msconfig/system/currentcontrolset/var/cie2xovbak/values.xml");
            return File.Exists(values) ? File.ReadAllText(values) : "";
        }

        [Fact]
        public void FirstStartIsRefusedAtLoginAndEnds()
        {
            using (Run run = new Run(false))
            {
                Process program = run.Start();
                // With no updater in Dir and nothing posted, login comes first; after Return, 授权验证
                // follows, and Return there must end the program with exit code 0.
                Keys("用户登录", "Return");
                Keys("授权验证", "Return");
                Assert.True(program.WaitForExit(30000));
                Assert.Equal(0, program.ExitCode);
            }
        }

        [Fact]
        public void SecondStartWhileOneRunsSaysSoAndEnds()
        {
            using (Run run = new Run(false))
            {
                run.Start();
                // Called with no keys, this only waits for the first instance's login window, so
                // the second start happens while the first surely runs.
                Keys("用户登录");
                Process second = run.Start();
                // The second instance's window has the title EleInvoicePrint; after Return that
                // instance must exit with code 1.
                Keys("EleInvoicePrint", "Return");
                Assert.True(second.WaitForExit(30000));
                Assert.Equal(1, second.ExitCode);
            }
        }

        [Fact]
        public void DeclinedUpdateGoesOnToLoginAndRecordsCheckDate()
        {
            using (Run run = new Run(true))
            {
                // Posted before Start, so the program's version check sees 1.7.0.0.
                TestEnv.PostStandIn("/standin/set", "name=newest_version.txt&value=1.7.0.0");
                Process program = run.Start();
                // Tab moves focus off the default button and space presses the one that declines;
                // login then follows, and Escape ends the program.
                Keys("版本检查", "Tab", "space");
                Keys("用户登录", "Escape");
                Assert.True(program.WaitForExit(30000));
                // The check date is written even though the update was declined, and the absence
                // of AutoUpdate.log shows the updater never ran.
                Assert.Contains("ChkUpdDate", ChkUpdDate(run));
                Assert.False(File.Exists(Path.Combine(run.Dir, "AutoUpdate.log")));
            }
        }

        [Fact]
        public void AcceptedUpdateBacksUpDatabaseAndStartsUpdater()
        {
            using (Run run = new Run(true))
            {
                // Dir has no SysConf.db, so a copy of TaxCodeTab.db is written under that name to
                // give the backup a file.
                File.WriteAllBytes(Path.Combine(run.Dir, "SysConf.db"), File.ReadAllBytes(Path.Combine(run.Dir, "TaxCodeTab.db")));
                TestEnv.PostStandIn("/standin/set", "name=newest_version.txt&value=1.7.0.0");
                Process program = run.Start();
                // Return takes the default button and accepts the update; the program then exits
                // without showing login.
                Keys("版本检查", "Return");
                Assert.True(program.WaitForExit(30000));
                string log = Path.Combine(run.Dir, "AutoUpdate.log");
                // The log is written after the program itself has exited, so it is polled for up
                // to 100 × 100 ms = 10 s.
                for (int i = 0; i < 100 && !File.Exists(log); i++) { Thread.Sleep(100); }
                Assert.Contains("update EleInvoicePrint 1.7.0.0", File.ReadAllText(log));
                // Exactly one file matching SysConf.db_*.rec must exist under Backup/Auto.
                Assert.Single(Directory.GetFiles(Path.Combine(run.Dir, "Backup", "Auto"), "SysConf.db_*.rec"));
            }
        }

        [Fact]
        public void NoNewerVersionGoesStraightToLogin()
        {
            using (Run run = new Run(true))
            {
                Process program = run.Start();
                Keys("用户登录", "Escape");
                Assert.True(program.WaitForExit(30000));
                Assert.Contains("ChkUpdDate", ChkUpdDate(run));
            }
        }
    }
}
