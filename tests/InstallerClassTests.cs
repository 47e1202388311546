using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace InstallHelper.Tests
{
    /// <summary>
    /// Runs InstallerClass as the host does, in a fresh working folder (with c: for drive C:) and install folder.
    /// Needs MONO_IOMAP=all in the environment; one class, so the tests that change the process's state run one by one.
    /// </summary>
    public class InstallerClassTests : IDisposable
    {
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/"));
        static readonly string[] PayloadFiles = { "ievp.sys", "ievp.inf", "VersaPadCplExt.dll", "WdfCoInstaller01009.dll", "kmdfsamples.cat", "i8042prt.sys", "mouclass.sys", "dpinst.exe" };
        static readonly string[] Defaults = { "Border Motion Enable=1", "Border Scroll Enable=1", "Corner Right Click Enable=1", "Corner Right Click Position=1",
            "Double Tap Enable=1", "Double Tap Period=8", "Drag Edge Lock Enable=1", "Drag Lock Use Entire Surface Enable=0", "Feature Border Size=20",
            "Show systray icon=0", "Single Tap Enable=1", "Tap and Drag Enable=1", "VersaPad Enable=1" };
        const string Run = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        static readonly Version Win7 = new Version(6, 1, 7601, 0), XP = new Version(5, 1, 2600, 0);

        readonly string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
        readonly string app;

        static InstallerClassTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Registry.LocalMachine.CreateSubKey(Run).Close();
        }

        public InstallerClassTests()
        {
            app = work + "app/";
            Directory.CreateDirectory(work + "c:");
            foreach (string folder in new[] { "XP", "Win7/x86", "Win7/x64" })
            {
                Directory.CreateDirectory(app + folder);
                foreach (string file in PayloadFiles)
                    File.WriteAllText(app + folder + "/" + file, folder);
                File.Copy(Stubs + "dpinst.exe", app + folder + "/dpinst.exe", true);
            }
            Directory.SetCurrentDirectory(work);
            Registry.LocalMachine.DeleteSubKeyTree("Software\\Interlink Electronics", false);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory("/");
            Process.Start("rm", "-r " + work).WaitForExit();          // under MONO_IOMAP, Directory.Delete can't reach c:\Program Files (x86)
        }

        InstallerClass Host()
        {
            InstallerClass installer = new InstallerClass();
            installer.Context = new InstallContext();
            installer.Context.Parameters["appfolder"] = app;
            return installer;
        }

        void Install(Version windows)
        {
            typeof(Environment).GetField("os", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new OperatingSystem(PlatformID.Unix, windows));
            Hashtable state = new Hashtable();
            InstallerClass installer = Host();
            installer.Install(state);
            installer.Commit(state);
        }

        Process StartTrayApp()
        {
            File.Copy("/bin/sleep", work + "VersaPadSysTray", true);
            return Process.Start(work + "VersaPadSysTray", "60");
        }

        [Fact]
        public void UninstallStopsTheTrayAppAndDeletesThePayloadOnly()
        {
            foreach (string file in PayloadFiles)
                File.WriteAllText(app + file, "staged");
            File.WriteAllText(app + "notes.txt", "the user's");
            Process tray = StartTrayApp();

            Host().Uninstall(new Hashtable());

            Assert.True(tray.WaitForExit(5000));
            Assert.Equal(new[] { app + "notes.txt" }, Directory.GetFileSystemEntries(app));
        }

        [Fact]
        public void InstallOnWin7x86StagesRegistersInstallsAndCleansUp()
        {
            Process tray = StartTrayApp();

            Install(Win7);

            Assert.True(tray.WaitForExit(5000));
            Assert.Equal(new[] { app + "VersaPadCplExt.dll" }, Directory.GetFileSystemEntries(app));
            Assert.Equal("Win7/x86", File.ReadAllText(app + "VersaPadCplExt.dll"));
            RegistryKey settings = Registry.LocalMachine.OpenSubKey("Software\\Interlink Electronics\\VersaPad");
            Assert.Equal(Defaults, settings.GetValueNames().OrderBy(name => name, StringComparer.Ordinal).Select(name => name + "=" + settings.GetValue(name)));
            Assert.Equal(app + "VersaPadSysTray.exe", Registry.LocalMachine.OpenSubKey(Run).GetValue("VersaPadSysTrayIcon"));
            Assert.Equal(new[] { "regsvr32.exe /s " + app + "VersaPadCplExt.dll", "dpinst.exe /a /f /sw ievp.inf" }, File.ReadAllLines("stubs.log"));
            Assert.False(File.Exists("c:/install.txt"));
        }

        [Fact]
        public void InstallOnXPPassesLmToDpinstAndCleansUp()
        {
            Install(XP);

            Assert.Equal(new[] { app + "VersaPadCplExt.dll" }, Directory.GetFileSystemEntries(app));
            Assert.Equal("XP", File.ReadAllText(app + "VersaPadCplExt.dll"));
            Assert.Equal("dpinst.exe /a /f /lm /sw ievp.inf", File.ReadAllLines("stubs.log")[1]);
        }

        [Fact]
        public void InstallWithoutDpinstLogsTheErrorAndKeepsTheStagedFiles()
        {
            File.Delete(app + "XP/dpinst.exe");

            Install(XP);

            Assert.Contains("dpinst.exe", File.ReadAllText("c:/install.txt"));
            foreach (string file in PayloadFiles.Where(file => file != "dpinst.exe"))
                Assert.Equal("XP", File.ReadAllText(app + file));
            Assert.True(Directory.Exists(app + "Win7/x64"));
        }

        [Fact]
        public void InstallOnWin7x64WritesTheRegistryThroughAdvapi32()
        {
            Directory.CreateDirectory("c:\\Program Files (x86)");

            Install(Win7);

            Assert.Equal(new[] { app + "VersaPadCplExt.dll" }, Directory.GetFileSystemEntries(app));
            Assert.Equal("Win7/x64", File.ReadAllText(app + "VersaPadCplExt.dll"));
            Assert.Equal(Defaults.Select(value => "SOFTWARE\\Interlink Electronics\\Versapad\\" + value).Concat(new[] { Run + "\\VersaPadSysTrayIcon=" + app + "VersaPadSysTray.exe" }), File.ReadAllLines("registry.txt"));
            Assert.Equal(new[] { "regsvr32.exe /s " + app + "VersaPadCplExt.dll", "dpinst.exe /a /f /sw ievp.inf" }, File.ReadAllLines("stubs.log"));
        }
    }
}
