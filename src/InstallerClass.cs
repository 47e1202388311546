using System;
using System.Collections;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Resources;
using Microsoft.Win32;						// Registry Access

namespace InstallHelper
{
	[RunInstaller(true)]
    public class InstallerClass : Installer
    {
        [DllImport("advapi32.dll", EntryPoint = "RegCreateKeyEx")]
        public static extern int RegCreateKeyEx(UInt32 hKey, string lpSubKey, int Reserved, string lpClass, int dwOptions, int samDesired, ref int lpSecurityAttributes, ref UInt32 phkResult, ref int lpdwDisposition);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegSetValueEx
            (
                UInt32 hKey,
                [MarshalAs(UnmanagedType.LPStr)] string lpValueName,
                int Reserved,
                RegistryValueKind dwType,
                [MarshalAs(UnmanagedType.LPStr)] string lpData,
                int cbData
            );

        [DllImport("advapi32.dll", CharSet=CharSet.Auto)]
        public  static extern int RegOpenKeyEx(UInt32 hKey, string  subKey, int  ulOptions, int  samDesired, ref UInt32 hkResult);     

        [DllImport("advapi32.dll", SetLastError=true)]
        public static extern int RegCloseKey(UInt32 hKey);     

        public InstallerClass()
		{
			AfterInstall +=new InstallEventHandler(InstallerClass_AfterInstall);
			BeforeUninstall +=new InstallEventHandler(InstallerClass_BeforeUninstall);
        }

		private void InstallerClass_AfterInstall(object sender, InstallEventArgs e)
		{
		}

		private void InitializeComponent()
		{
		}

        /// <summary>
        /// Will drop the files installed with the installer....
        /// </summary>
        /// <param name="savedState"></param>
		public override void Uninstall(IDictionary savedState)
		{
            base.Uninstall(savedState);
            base.Commit(savedState);

            // Stop tray icon

            #region Dropped file names and parameters
            string trayapp = Context.Parameters["appfolder"].ToString() + "VersaPadSysTray.exe";
            string CplFile = Context.Parameters["appfolder"].ToString() + "VersaPadCplExt.dll";
            string IEVPInf = Context.Parameters["appfolder"].ToString() + "ievp.inf";
            string IEVPSys = Context.Parameters["appfolder"].ToString() + "ievp.sys";
            string I8042Sys = Context.Parameters["appfolder"].ToString() + "i8042prt.sys";
            string MouClassSys = Context.Parameters["appfolder"].ToString() + "mouclass.sys";
            string Wdfdll = Context.Parameters["appfolder"].ToString() + "WdfCoInstaller01009.dll";
            string dpinst = Context.Parameters["appfolder"].ToString() + "dpinst.exe";
            string xpievpsys = Context.Parameters["appfolder"].ToString() + "XP\\ievp.sys";
            string xpievpinf = Context.Parameters["appfolder"].ToString() + "XP\\ievp.inf";
            string xpcpl = Context.Parameters["appfolder"].ToString() + "XP\\VersaPadCplExt.dll";
            string W7x86ievpsys = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\ievp.sys";
            string W7x86ievpinf = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\ievp.inf";
            string W7x86cpl = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\VersaPadCplExt.dll";
            string W7x64ievpsys = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\ievp.sys";
            string W7x64ievpinf = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\ievp.inf";
            string W7x64cpl = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\VersaPadCplExt.dll";
            string xpi8042prtsys = Context.Parameters["appfolder"].ToString() + "XP\\i8042prt.sys";
            string W7x86i8042prtsys = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\i8042prt.sys";
            string W7x64i8042prtsys = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\i8042prt.sys";
            string W7x64mouclasssys = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\mouclass.sys";
            string W7x86mouclasssys = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\mouclass.sys";
            string xpmouclasssys = Context.Parameters["appfolder"].ToString() + "XP\\mouclass.sys";
            string xpWdfdll = Context.Parameters["appfolder"].ToString() + "XP\\WdfCoInstaller01009.dll";
            string w7x86Wdfdll = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\WdfCoInstaller01009.dll";
            string w7x64Wdfdll = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\WdfCoInstaller01009.dll";
            string xpdpinst = Context.Parameters["appfolder"].ToString() + "XP\\dpinst.exe";
            string w7x86dpinst = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\dpinst.exe";
            string w7x64dpinst = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\dpinst.exe";
            string xpcat = Context.Parameters["appfolder"].ToString() + "XP\\kmdfsamples.cat";
            string w7x86cat = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\kmdfsamples.cat";
            string w7x64cat = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\kmdfsamples.cat";
            string cat = Context.Parameters["appfolder"].ToString() + "kmdfsamples.cat";
            #endregion

            try
            {
                Process[] trayprocess = System.Diagnostics.Process.GetProcessesByName("VersaPadSysTray");
                foreach (Process p in trayprocess)
                {
                    p.Kill();
                    p.Close();
                }

                // delete files
                if (File.Exists(xpievpsys)) File.Delete(xpievpsys);
                if (File.Exists(xpcpl)) File.Delete(xpcpl);
                if (File.Exists(xpievpinf)) File.Delete(xpievpinf);
                if (File.Exists(xpWdfdll)) File.Delete(xpWdfdll);
                if (File.Exists(xpdpinst)) File.Delete(xpdpinst);
                if (File.Exists(xpi8042prtsys)) File.Delete(xpi8042prtsys);
                if (File.Exists(xpmouclasssys)) File.Delete(xpmouclasssys);
                if (File.Exists(xpcat)) File.Delete(xpcat);
                if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "XP")) Directory.Delete(Context.Parameters["appfolder"].ToString() + "XP");
                if (File.Exists(W7x64ievpsys)) File.Delete(W7x64ievpsys);
                if (File.Exists(W7x64cpl)) File.Delete(W7x64cpl);
                if (File.Exists(W7x64ievpinf)) File.Delete(W7x64ievpinf);
                if (File.Exists(W7x64i8042prtsys)) File.Delete(W7x64i8042prtsys);
                if (File.Exists(W7x64mouclasssys)) File.Delete(W7x64mouclasssys);
                if (File.Exists(w7x64Wdfdll)) File.Delete(w7x64Wdfdll);
                if (File.Exists(w7x64dpinst)) File.Delete(w7x64dpinst);
                if (File.Exists(w7x64cat)) File.Delete(w7x64cat);
                if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x64")) Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x64");
                if (File.Exists(W7x86ievpsys)) File.Delete(W7x86ievpsys);
                if (File.Exists(W7x86cpl)) File.Delete(W7x86cpl);
                if (File.Exists(W7x86ievpinf)) File.Delete(W7x86ievpinf);
                if (File.Exists(W7x86i8042prtsys)) File.Delete(W7x86i8042prtsys);
                if (File.Exists(W7x86mouclasssys)) File.Delete(W7x86mouclasssys);
                if (File.Exists(w7x86Wdfdll)) File.Delete(w7x86Wdfdll);
                if (File.Exists(w7x86dpinst)) File.Delete(w7x86dpinst);
                if (File.Exists(w7x86cat)) File.Delete(w7x86cat);
                if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x86")) Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x86");
                if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7")) Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7");
                if (File.Exists(I8042Sys)) File.Delete(I8042Sys);
                if (File.Exists(MouClassSys)) File.Delete(MouClassSys);
                if (File.Exists(IEVPInf)) File.Delete(IEVPInf);
                if (File.Exists(IEVPSys)) File.Delete(IEVPSys);
                if (File.Exists(Wdfdll)) File.Delete(Wdfdll);
                if (File.Exists(dpinst)) File.Delete(dpinst);
                if (File.Exists(cat)) File.Delete(cat);
                if (File.Exists(CplFile)) File.Delete(CplFile);
            }
            catch(Exception ex)
            {
                TextWriter text = new StreamWriter("c:\\uninstall.txt");
                text.Write(@ex.Message);
                text.Write(@ex.InnerException);
                text.Flush();
                text.Close();
            }
		}

		private void InstallerClass_BeforeUninstall(object sender, InstallEventArgs args)
		{

		}

		protected override void OnAfterInstall(IDictionary stateSaver)
		{
			base.OnAfterInstall (stateSaver);
		}


        /// <summary>
        /// Will drop files necessary for the install....
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);                           // call the default installer

            #region stop VersaPadTray

            Process[] process = System.Diagnostics.Process.GetProcessesByName("VersaPadSysTray");
            foreach (Process p in process)
            {
                p.Kill();
                p.Close();
            }
            #endregion

            try
            {
            #region var def
            string os = "";
            string trayapp = Context.Parameters["appfolder"].ToString() + "VersaPadSysTray.exe";
            string CplFile = Context.Parameters["appfolder"].ToString() + "VersaPadCplExt.dll";
            string IEVPInf = Context.Parameters["appfolder"].ToString() + "ievp.inf";
            string IEVPSys = Context.Parameters["appfolder"].ToString() + "ievp.sys";
            string I8042Sys = Context.Parameters["appfolder"].ToString() + "i8042prt.sys";
            string MouClassSys = Context.Parameters["appfolder"].ToString() + "mouclass.sys";
            string Wdfdll = Context.Parameters["appfolder"].ToString() + "WdfCoInstaller01009.dll";
            string dpinst = Context.Parameters["appfolder"].ToString() + "dpinst.exe";
            string xpievpsys = Context.Parameters["appfolder"].ToString() + "XP\\ievp.sys";
            string xpievpinf = Context.Parameters["appfolder"].ToString() + "XP\\ievp.inf";
            string xpcpl = Context.Parameters["appfolder"].ToString() + "XP\\VersaPadCplExt.dll";
            string W7x86ievpsys = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\ievp.sys";
            string W7x86ievpinf = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\ievp.inf";
            string W7x86cpl = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\VersaPadCplExt.dll";
            string W7x64ievpsys = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\ievp.sys";
            string W7x64ievpinf = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\ievp.inf";
            string W7x64cpl = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\VersaPadCplExt.dll";
            string xpi8042prtsys = Context.Parameters["appfolder"].ToString() + "XP\\i8042prt.sys";
            string W7x86i8042prtsys = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\i8042prt.sys";
            string W7x64i8042prtsys = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\i8042prt.sys";
            string W7x64mouclasssys = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\mouclass.sys";
            string W7x86mouclasssys = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\mouclass.sys";
            string xpmouclasssys = Context.Parameters["appfolder"].ToString() + "XP\\mouclass.sys";
            string xpWdfdll = Context.Parameters["appfolder"].ToString() + "XP\\WdfCoInstaller01009.dll";
            string w7x86Wdfdll = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\WdfCoInstaller01009.dll";
            string w7x64Wdfdll = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\WdfCoInstaller01009.dll";
            string xpdpinst = Context.Parameters["appfolder"].ToString() + "XP\\dpinst.exe";
            string w7x86dpinst = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\dpinst.exe";
            string w7x64dpinst = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\dpinst.exe";
            string xpcat = Context.Parameters["appfolder"].ToString() + "XP\\kmdfsamples.cat";
            string w7x86cat = Context.Parameters["appfolder"].ToString() + "Win7\\x86\\kmdfsamples.cat";
            string w7x64cat = Context.Parameters["appfolder"].ToString() + "Win7\\x64\\kmdfsamples.cat";
            string cat = Context.Parameters["appfolder"].ToString() + "kmdfsamples.cat";
            #endregion

                #region install stuff

                if (System.Environment.OSVersion.VersionString.Contains("6.1") && !System.IO.Directory.Exists("c:\\Program Files (x86)"))
                {
                    os = "W732bit";
                    if (File.Exists(W7x86cpl))
                        System.IO.File.Copy(W7x86cpl, CplFile, true);
                    if (File.Exists(W7x86ievpinf))
                        System.IO.File.Copy(W7x86ievpinf, IEVPInf, true);
                    if (File.Exists(W7x86ievpsys))
                        System.IO.File.Copy(W7x86ievpsys, IEVPSys, true);
                    if (File.Exists(w7x86dpinst))
                        System.IO.File.Copy(w7x86dpinst, dpinst, true);
                    if (File.Exists(w7x86Wdfdll))
                        System.IO.File.Copy(w7x86Wdfdll, Wdfdll, true);
                    if (File.Exists(w7x86cat))
                        System.IO.File.Copy(w7x86cat, cat, true);
                }
                if (System.Environment.OSVersion.VersionString.Contains("6.1") && System.IO.Directory.Exists("c:\\Program Files (x86)"))
                {
                    os = "W764bit";

                    if (File.Exists(W7x64cpl))
                        System.IO.File.Copy(W7x64cpl, CplFile, true);
                    if (File.Exists(W7x64ievpinf))
                        System.IO.File.Copy(W7x64ievpinf, IEVPInf, true);
                    if (File.Exists(W7x64ievpsys))
                        System.IO.File.Copy(W7x64ievpsys, IEVPSys, true);
                    if (File.Exists(w7x64dpinst))
                        System.IO.File.Copy(w7x64dpinst, dpinst, true);
                    if (File.Exists(w7x64Wdfdll))
                        System.IO.File.Copy(w7x64Wdfdll, Wdfdll, true);
                    if (File.Exists(w7x64cat))
                        System.IO.File.Copy(w7x64cat, cat, true);
                }

                if (System.Environment.OSVersion.VersionString.Contains("5.1"))
                {
                    os = "XP";
                    if (File.Exists(xpcpl))
                        System.IO.File.Copy(xpcpl, CplFile, true);
                    if (File.Exists(xpievpinf))
                        System.IO.File.Copy(xpievpinf, IEVPInf, true);
                    if (File.Exists(xpievpsys))
                        System.IO.File.Copy(xpievpsys, IEVPSys, true);
                    if (File.Exists(xpi8042prtsys))
                        System.IO.File.Copy(xpi8042prtsys, I8042Sys, true);
                    if (File.Exists(xpmouclasssys))
                        System.IO.File.Copy(xpmouclasssys, MouClassSys, true);
                    if (File.Exists(xpdpinst))
                        System.IO.File.Copy(xpdpinst, dpinst, true);
                    if (File.Exists(xpWdfdll))
                        System.IO.File.Copy(xpWdfdll, Wdfdll, true);
                    if (File.Exists(xpcat))
                        System.IO.File.Copy(xpcat, cat, true);
                }

                System.Threading.Thread.Sleep(2000);                // give it some time to do IO


                if (System.Environment.OSVersion.VersionString.Contains("6.1") && System.IO.Directory.Exists("c:\\Program Files (x86)"))
                {
                    uint hkResult = 0;
                    int lpdwDisposition = 0;
                    int returnValue = 0;
                    int lpSecurityAttributes = 0;
                    uint hKey = 0x80000002;

                    returnValue = RegCreateKeyEx(hKey, @"SOFTWARE\Interlink Electronics\Versapad", 0, null, 0, 983359, ref lpSecurityAttributes, ref hkResult, ref lpdwDisposition);

                    if (returnValue == 0)
                    {
                        // Write Values
                        RegSetValueEx(hkResult, "Border Motion Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Border Scroll Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Corner Right Click Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Corner Right Click Position", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Double Tap Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Double Tap Period", 0, Microsoft.Win32.RegistryValueKind.String, "8", 2);
                        RegSetValueEx(hkResult, "Drag Edge Lock Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Drag Lock Use Entire Surface Enable", 0, Microsoft.Win32.RegistryValueKind.String, "0", 2);
                        RegSetValueEx(hkResult, "Feature Border Size", 0, Microsoft.Win32.RegistryValueKind.String, "20", 3);
                        RegSetValueEx(hkResult, "Show systray icon", 0, Microsoft.Win32.RegistryValueKind.String, "0", 2);
                        RegSetValueEx(hkResult, "Single Tap Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "Tap and Drag Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        RegSetValueEx(hkResult, "VersaPad Enable", 0, Microsoft.Win32.RegistryValueKind.String, "1", 2);
                        // close registry

                        RegCloseKey(hkResult);
                        RegCloseKey(hKey);
                    }
                    //Write Run for tray icon
                    UInt32 RunOpt;
                    RunOpt = (0);
                    returnValue = RegOpenKeyEx(hKey, @"Software\Microsoft\Windows\CurrentVersion\Run", 0, 983359, ref RunOpt);
                    if (returnValue == 0)
                    {
                        RegSetValueEx(RunOpt, "VersaPadSysTrayIcon", 0, Microsoft.Win32.RegistryValueKind.String, trayapp, trayapp.Length + 1);
                        RegCloseKey(RunOpt);
                        RegCloseKey(hKey);

                    }

                }
                else
                {
                    #region write registry 32bit systems
                    RegistryKey regCurrentProfile = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    regCurrentProfile.SetValue("VersaPadSysTrayIcon", trayapp);                          // add things to start on boot!
                    regCurrentProfile.Close();

                    RegistryKey createKey;
                    createKey = Registry.LocalMachine.CreateSubKey("Software\\Interlink Electronics\\VersaPad");
                    if (createKey != null)
                    {
                        createKey.SetValue("Border Motion Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Border Scroll Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Corner Right Click Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Corner Right Click Position", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Double Tap Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Double Tap Period", "8", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Drag Edge Lock Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Drag Lock Use Entire Surface Enable", "0", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Feature Border Size", "20", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Show systray icon", "0", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Single Tap Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("Tap and Drag Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        createKey.SetValue("VersaPad Enable", "1", Microsoft.Win32.RegistryValueKind.String);
                        //close registry
                    }
                    createKey.Close();
                    #endregion
                }
                 System.Threading.Thread.Sleep(1000);                // give it some more time to do IO

                // install
                String argumentArrayInString = "/s \"" + CplFile + "\"";					// have to include double quotes because spaces in install path break when passing parameter
                Process ps = new System.Diagnostics.Process();
                ps.StartInfo.FileName = "regsvr32.exe";
                ps.StartInfo.Arguments = argumentArrayInString;
                ps.StartInfo.UseShellExecute = false;
                ps.StartInfo.CreateNoWindow = true;
                ps.StartInfo.RedirectStandardOutput = true;
                ps.Start();
                ps.WaitForExit();													// this will tell us something back when it is complete.... yeah!
                ps.Close();

                // call the INF install on the tablet
                if (os.Contains("XP"))
                    argumentArrayInString = " /a /f /lm /sw";
                else
                    argumentArrayInString = " /a /f /sw";

                ps = new System.Diagnostics.Process();
                ps.StartInfo.FileName = Context.Parameters["appfolder"].ToString() + "dpinst.exe";
                ps.StartInfo.Arguments = argumentArrayInString;
                ps.StartInfo.UseShellExecute = false;
                ps.StartInfo.CreateNoWindow = true;
                ps.StartInfo.RedirectStandardOutput = true;
                ps.Start();
                ps.WaitForExit();													// this will tell us something back when it is complete.... yeah!
                ps.Close();

                //Delete stuff
                if (os.Contains("W732"))
                {
                    if (File.Exists(xpievpsys))
                        File.Delete(xpievpsys);
                    if (File.Exists(xpcpl))
                        File.Delete(xpcpl);
                    if (File.Exists(xpievpinf))
                        File.Delete(xpievpinf);
                    if (File.Exists(xpWdfdll))
                        File.Delete(xpWdfdll);
                    if (File.Exists(xpdpinst))
                        File.Delete(xpdpinst);
                    if (File.Exists(xpi8042prtsys))
                        File.Delete(xpi8042prtsys);
                    if (File.Exists(xpmouclasssys))
                        File.Delete(xpmouclasssys);
                    if (File.Exists(xpcat))
                        File.Delete(xpcat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "XP"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "XP");
                    if (File.Exists(W7x64ievpsys))
                        File.Delete(W7x64ievpsys);
                    if (File.Exists(W7x64cpl))
                        File.Delete(W7x64cpl);
                    if (File.Exists(W7x64ievpinf))
                        File.Delete(W7x64ievpinf);
                    if (File.Exists(W7x64i8042prtsys))
                        File.Delete(W7x64i8042prtsys);
                    if (File.Exists(W7x64mouclasssys))
                        File.Delete(W7x64mouclasssys);
                    if (File.Exists(w7x64Wdfdll))
                        File.Delete(w7x64Wdfdll);
                    if (File.Exists(w7x64dpinst))
                        File.Delete(w7x64dpinst);
                    if (File.Exists(w7x64cat))
                        File.Delete(w7x64cat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x64"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x64");
                    if (File.Exists(W7x86ievpsys))
                        File.Delete(W7x86ievpsys);
                    if (File.Exists(W7x86cpl))
                        File.Delete(W7x86cpl);
                    if (File.Exists(W7x86ievpinf))
                        File.Delete(W7x86ievpinf);
                    if (File.Exists(W7x86i8042prtsys))
                        File.Delete(W7x86i8042prtsys);
                    if (File.Exists(W7x86mouclasssys))
                        File.Delete(W7x86mouclasssys);
                    if (File.Exists(w7x86Wdfdll))
                        File.Delete(w7x86Wdfdll);
                    if (File.Exists(w7x86dpinst))
                        File.Delete(w7x86dpinst);
                    if (File.Exists(w7x86cat))
                        File.Delete(w7x86cat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x86"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x86");
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7");
                    if (File.Exists(I8042Sys))
                        File.Delete(I8042Sys);
                    if (File.Exists(MouClassSys))
                        File.Delete(MouClassSys);
                    if (File.Exists(IEVPInf))
                        File.Delete(IEVPInf);
                    if (File.Exists(IEVPSys))
                        File.Delete(IEVPSys);
                    if (File.Exists(Wdfdll))
                        File.Delete(Wdfdll);
                    if (File.Exists(dpinst))
                        File.Delete(dpinst);
                    if (File.Exists(cat))
                        File.Delete(cat);
                }
                if (os.Contains("W764"))
                {
                    if (File.Exists(xpievpsys))
                        File.Delete(xpievpsys);
                    if (File.Exists(xpcpl))
                        File.Delete(xpcpl);
                    if (File.Exists(xpievpinf))
                        File.Delete(xpievpinf);
                    if (File.Exists(xpWdfdll))
                        File.Delete(xpWdfdll);
                    if (File.Exists(xpdpinst))
                        File.Delete(xpdpinst);
                    if (File.Exists(xpi8042prtsys))
                        File.Delete(xpi8042prtsys);
                    if (File.Exists(xpmouclasssys))
                        File.Delete(xpmouclasssys);
                    if (File.Exists(xpcat))
                        File.Delete(xpcat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "XP"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "XP");
                    if (File.Exists(W7x64ievpsys))
                        File.Delete(W7x64ievpsys);
                    if (File.Exists(W7x64cpl))
                        File.Delete(W7x64cpl);
                    if (File.Exists(W7x64ievpinf))
                        File.Delete(W7x64ievpinf);
                    if (File.Exists(W7x64i8042prtsys))
                        File.Delete(W7x64i8042prtsys);
                    if (File.Exists(W7x64mouclasssys))
                        File.Delete(W7x64mouclasssys);
                    if (File.Exists(w7x64Wdfdll))
                        File.Delete(w7x64Wdfdll);
                    if (File.Exists(w7x64dpinst))
                        File.Delete(w7x64dpinst);
                    if (File.Exists(w7x64cat))
                        File.Delete(w7x64cat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x64"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x64");
                    if (File.Exists(W7x86ievpsys))
                        File.Delete(W7x86ievpsys);
                    if (File.Exists(W7x86cpl))
                        File.Delete(W7x86cpl);
                    if (File.Exists(W7x86ievpinf))
                        File.Delete(W7x86ievpinf);
                    if (File.Exists(W7x86i8042prtsys))
                        File.Delete(W7x86i8042prtsys);
                    if (File.Exists(W7x86mouclasssys))
                        File.Delete(W7x86mouclasssys);
                    if (File.Exists(w7x86Wdfdll))
                        File.Delete(w7x86Wdfdll);
                    if (File.Exists(w7x86dpinst))
                        File.Delete(w7x86dpinst);
                    if (File.Exists(w7x86cat))
                        File.Delete(w7x86cat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x86"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x86");
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7");
                    if (File.Exists(I8042Sys))
                        File.Delete(I8042Sys);
                    if (File.Exists(MouClassSys))
                        File.Delete(MouClassSys);
                    if (File.Exists(IEVPInf))
                        File.Delete(IEVPInf);
                    if (File.Exists(IEVPSys))
                        File.Delete(IEVPSys);
                    if (File.Exists(Wdfdll))
                        File.Delete(Wdfdll);
                    if (File.Exists(dpinst))
                        File.Delete(dpinst);
                    if (File.Exists(cat))
                        File.Delete(cat);
                }
                if (os.Contains("XP"))
                {
                    if (File.Exists(xpievpsys))
                        File.Delete(xpievpsys);
                    if (File.Exists(xpcpl))
                        File.Delete(xpcpl);
                    if (File.Exists(xpievpinf))
                        File.Delete(xpievpinf);
                    if (File.Exists(xpWdfdll))
                        File.Delete(xpWdfdll);
                    if (File.Exists(xpdpinst))
                        File.Delete(xpdpinst);
                    if (File.Exists(xpi8042prtsys))
                        File.Delete(xpi8042prtsys);
                    if (File.Exists(xpmouclasssys))
                        File.Delete(xpmouclasssys);
                    if (File.Exists(xpcat))
                        File.Delete(xpcat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "XP"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "XP");
                    if (File.Exists(W7x64ievpsys))
                        File.Delete(W7x64ievpsys);
                    if (File.Exists(W7x64cpl))
                        File.Delete(W7x64cpl);
                    if (File.Exists(W7x64ievpinf))
                        File.Delete(W7x64ievpinf);
                    if (File.Exists(W7x64i8042prtsys))
                        File.Delete(W7x64i8042prtsys);
                    if (File.Exists(W7x64mouclasssys))
                        File.Delete(W7x64mouclasssys);
                    if (File.Exists(w7x64Wdfdll))
                        File.Delete(w7x64Wdfdll);
                    if (File.Exists(w7x64dpinst))
                        File.Delete(w7x64dpinst);
                    if (File.Exists(w7x64cat))
                        File.Delete(w7x64cat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x64"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x64");
                    if (File.Exists(W7x86ievpsys))
                        File.Delete(W7x86ievpsys);
                    if (File.Exists(W7x86cpl))
                        File.Delete(W7x86cpl);
                    if (File.Exists(W7x86ievpinf))
                        File.Delete(W7x86ievpinf);
                    if (File.Exists(W7x86i8042prtsys))
                        File.Delete(W7x86i8042prtsys);
                    if (File.Exists(W7x86mouclasssys))
                        File.Delete(W7x86mouclasssys);
                    if (File.Exists(w7x86Wdfdll))
                        File.Delete(w7x86Wdfdll);
                    if (File.Exists(w7x86dpinst))
                        File.Delete(w7x86dpinst);
                    if (File.Exists(w7x86cat))
                        File.Delete(w7x86cat);
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7\\x86"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7\\x86");
                    if (Directory.Exists(Context.Parameters["appfolder"].ToString() + "Win7"))
                        Directory.Delete(Context.Parameters["appfolder"].ToString() + "Win7");
                    if (File.Exists(I8042Sys))
                        File.Delete(I8042Sys);
                    if (File.Exists(MouClassSys))
                        File.Delete(MouClassSys);
                    if (File.Exists(IEVPInf))
                        File.Delete(IEVPInf);
                    if (File.Exists(IEVPSys))
                        File.Delete(IEVPSys);
                    if (File.Exists(Wdfdll))
                        File.Delete(Wdfdll);
                    if (File.Exists(dpinst))
                        File.Delete(dpinst);
                    if (File.Exists(cat))
                        File.Delete(cat);
                }
                #endregion

            }
            catch(Exception e)
            {
                TextWriter text = new StreamWriter("c:\\install.txt");
                text.Write(@e.Message);
                text.Write(@e.InnerException);
                text.Flush();
                text.Close();
            }
        }

    }
}
