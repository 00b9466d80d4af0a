using System;
using System.IO;
using System.Text.RegularExpressions;
using MELRILIX.Document.ClientLogic.Classes;
using Microsoft.Win32;
using Xunit;

// The client keeps its session in statics (GeneralFunctions, PfxDocumentServices,
// UserSessionManager), so the test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The client's install for the test run. GeneralFunctions reads the install directory once
    /// per process, so every fixture shares this one: the shipped Config folder copied afresh to
    /// TestInstall in the build output, its settings naming either the document server or a port
    /// nobody listens on.
    /// </summary>
    public static class TestInstall
    {
        public static readonly string Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestInstall");
        private static readonly string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
        private static readonly string keyPath;

        static TestInstall()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "MELRILIX.Document.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string source = File.ReadAllText(Path.Combine(root, "MELRILIX.Document.ClientLogic/src/ClientLogic/Classes/GeneralFunctions.cs"));
            keyPath = Regex.Match(source, @"OpenSubKey\(@""(SOFTWARE\\MELRILIX Incorporated\\[^""]+)""\)").Groups[1].Value;

            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            Directory.CreateDirectory(Path.Combine(Dir, "Config"));
            foreach (string file in Directory.GetFiles(shipped))
                File.Copy(file, Path.Combine(Dir, "Config", Path.GetFileName(file)));
        }

        /// <summary>
        /// Points the settings at the shipped server, or at a closed port (the server is down).
        /// </summary>
        public static void Online(bool online)
        {
            string config = File.ReadAllText(Path.Combine(shipped, "Document Client.config"));
            if (!online)
                config = Regex.Replace(config, @"(?<=URL>http://)[^/]+", "127.0.0.1:1");
            File.WriteAllText(Path.Combine(Dir, "Config/Document Client.config"), config);
        }

        /// <summary>
        /// Names this install (a NONASP one) in the registry until the result is disposed.
        /// </summary>
        public static IDisposable Register(bool online)
        {
            Online(online);
            Registration registration = new Registration();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
            {
                registration.installDir = key.GetValue("INSTALLDIR");
                registration.installVersion = key.GetValue("INSTALLVERSION");
                key.SetValue("INSTALLDIR", Dir);
                key.SetValue("INSTALLVERSION", "NONASP");
            }
            if (GeneralFunctions.ApplicationPath.TrimEnd('\\', '/') != Dir)
                throw new InvalidOperationException("The client was started from another install: " + GeneralFunctions.ApplicationPath);
            return registration;
        }

        private class Registration : IDisposable
        {
            internal object installDir, installVersion;

            public void Dispose()
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
                {
                    if (installDir != null) key.SetValue("INSTALLDIR", installDir); else key.DeleteValue("INSTALLDIR");
                    if (installVersion != null) key.SetValue("INSTALLVERSION", installVersion); else key.DeleteValue("INSTALLVERSION");
                }
            }
        }
    }
}
