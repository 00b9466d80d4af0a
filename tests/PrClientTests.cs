/*
 * Checks the PrClient wrapper against a native library linked in as PrClient.dll and found through
 * the TimeEntryDll value of the registry key named in the wrapper's source. Each test gets a fresh
 * instance. The constructor saves the current value and builds the temp folder with the link, and
 * Dispose restores the value and removes the folder. Tests set the value before constructing
 * PrClient, because the constructor is where a missing or misnamed library is refused.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using PrClientWrapper;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The practice program's wrapper (010) over the stand-in PrClient.dll, found as the code finds
    /// it: TimeEntryDll under the current user's key the wrapper opens.
    /// </summary>
    public class PrClientTests : IDisposable
    {
        private readonly string keyPath, folder;
        private readonly object oldValue;

        public PrClientTests()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the build output one parent directory at a time until it reaches the
            // folder holding the solution file.
            while (!File.Exists(Path.Combine(root, "MELRILIX.Document.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string source = File.ReadAllText(Path.Combine(root, "PrClientWrapper/src/PrClient.cs"));
            // Takes the key path from the wrapper's own source, so the test writes to exactly the
            // key the wrapper opens.
            keyPath = Regex.Match(source, @"PracticeRegistryKey = @""([^""]+)""").Groups[1].Value;
            // CreateSubKey opens the key or creates it; the prior value, null if there is none, is
            // kept for Dispose.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
                oldValue = key.GetValue("TimeEntryDll");

            // The practice program's install: its PrClient.dll is the stand-in.
            folder = Path.Combine(Path.GetTempPath(), "practice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Symlinks the library built next to the tests into the folder as PrClient.dll;
            // WaitForExit makes sure the link exists before a test runs.
            Process.Start("ln", "-s \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libPrClient.so") + "\" \"" + Path.Combine(folder, "PrClient.dll") + "\"").WaitForExit();
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                // DeleteValue with false does not throw when the value is already absent.
                if (oldValue != null) key.SetValue("TimeEntryDll", oldValue); else key.DeleteValue("TimeEntryDll", false);
            }
            Directory.Delete(folder, true);
        }

        private void SetTimeEntryDll(string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                // Null removes the value, which the wrapper treats as no install.
                if (value != null) key.SetValue("TimeEntryDll", value); else key.DeleteValue("TimeEntryDll", false);
            }
        }

        [Fact]
        public void CallsReachThePracticeProgramUntilDisposed()
        {
            SetTimeEntryDll(Path.Combine(folder, "PrClient.dll"));
            PrClient practice = new PrClient();
            Assert.True(practice.IsPracticeInstalled);
            // The version is read from the file's version resource, which a Linux shared object lacks.
            Assert.Equal("0.0", practice.PracticeVersion());
            Assert.True(practice.IsFirmUsingProjects());

            // GUIDs go to the program in upper case, as it takes them; a client id that is no GUID is refused.
            string client = Guid.NewGuid().ToString(), project = Guid.NewGuid().ToString();
            // Calls with GUID ids return 1; the same call with the non-GUID id C001 returns 0.
            Assert.Equal(1, practice.EditClientProfileEx(client, "2024", "DOC-1", "Engagement letter"));
            Assert.Equal(1, practice.EditProjectProfileEx(client, project, "Audit 2024", "Engagement letter"));
            Assert.Equal(1, practice.LaunchInquiry(project, client, "2024", false));
            Assert.Equal(0, practice.EditClientProfileEx("C001", "2024", "DOC-1", "Engagement letter"));

            // After Dispose, property reads and method calls alike throw ObjectDisposedException.
            practice.Dispose();
            Assert.Throws<ObjectDisposedException>(() => practice.IsPracticeInstalled);
            Assert.Throws<ObjectDisposedException>(() => practice.LaunchInquiry(project, client, "2024", false));
        }

        [Fact]
        public void ConstructorRefusesWithoutPrClientDll()
        {
            SetTimeEntryDll(null);
            Assert.Equal("Practice not installed", Assert.Throws<ApplicationException>(() => new PrClient()).Message);

            // The file exists but is not named PrClient.dll, which draws a different message than
            // the missing value above.
            SetTimeEntryDll(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libPrClient.so"));
            Assert.Equal("Practice installed. But the dll name differs", Assert.Throws<ApplicationException>(() => new PrClient()).Message);
        }
    }
}
