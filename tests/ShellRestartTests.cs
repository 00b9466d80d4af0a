/*
 * Runs ShellRestart.exe under mono as a separate process on the X display and checks two things:
 * whether it ended the process owning a window of class Progman, and whether it launched
 * Explorer.exe. A per-test temp folder holds an executable script named Explorer.exe that records
 * its start in a file named started. The folder is put first on the child's PATH, so that script
 * is what gets started. Window starts an xterm of a given class and waits until its shell has run
 * before the program is launched.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// ShellRestart (012) run as its own program under Xvfb. The desktop shell's window is an xterm
    /// of class Progman; the shell it starts again, Explorer.exe, is a script on PATH that leaves a
    /// mark.
    /// </summary>
    public class ShellRestartTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N"));

        public ShellRestartTests()
        {
            Directory.CreateDirectory(folder);
            // The script writes its own path into the started file, so the file's existence proves
            // it ran.
            File.WriteAllText(Path.Combine(folder, "Explorer.exe"), "#!/bin/sh\necho \"$0\" > \"" + Path.Combine(folder, "started") + "\"\n");
            // The chmod makes the script executable so it can be run from PATH.
            Process.Start("chmod", "+x \"" + Path.Combine(folder, "Explorer.exe") + "\"").WaitForExit();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private Process Window(string windowClass)
        {
            string ready = Path.Combine(folder, "ready-" + windowClass);
            // The class is set with -class. Touching the ready file shows the xterm's shell has
            // started, and exec sleep keeps the window open for up to 60 seconds.
            Process window = Process.Start(new ProcessStartInfo("xterm", "-class " + windowClass + " -e sh -c 'touch \"" + ready + "\"; exec sleep 60'") { UseShellExecute = false });
            // Polls every 50 ms, for up to 200 tries or 10 s, for the ready file.
            for (int i = 0; i < 200 && !File.Exists(ready); i++) Thread.Sleep(50);
            return window;
        }

        private void RunShellRestart()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "ShellRestart.exe") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory };
            // The folder goes before the inherited PATH, so a lookup of Explorer.exe finds the
            // script first.
            start.EnvironmentVariables["PATH"] = folder + ":" + Environment.GetEnvironmentVariable("PATH");
            // Waits up to 30 s for ShellRestart to finish.
            Process.Start(start).WaitForExit(30000);
            // The script may still be starting after ShellRestart exits, so this polls up to 100 ×
            // 50 ms = 5 s for its mark.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(folder, "started")); i++) Thread.Sleep(50);
        }

        [Fact]
        public void EndsTheProcessOfTheProgmanWindowAndStartsTheShell()
        {
            Process desktop = Window("Progman");
            try
            {
                RunShellRestart();
                // The Progman window's process must end within 5 s.
                Assert.True(desktop.WaitForExit(5000));
                Assert.True(File.Exists(Path.Combine(folder, "started")));
            }
            finally
            {
                if (!desktop.HasExited) desktop.Kill();
            }
        }

        [Fact]
        public void WithoutProgmanWindowEndsNothingAndStillStartsTheShell()
        {
            Process other = Window("Bystander");
            try
            {
                RunShellRestart();
                Assert.True(File.Exists(Path.Combine(folder, "started")));
                // A window of any other class must be left running.
                Assert.False(other.HasExited);
            }
            finally
            {
                if (!other.HasExited) other.Kill();
            }
        }
    }
}
