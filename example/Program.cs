using System.Collections;
using System.Configuration.Install;
using InstallHelper;
using Microsoft.Win32;

namespace Example
{
    /// <summary>
    /// Plays InstallUtil's part for InstallerClass: Example.exe /appfolder=DIR/ installs, Example.exe /u /appfolder=DIR/ uninstalls.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").Close();   // every Windows has it

            InstallerClass installer = new InstallerClass();
            installer.Context = new InstallContext();
            foreach (string arg in args)
            {
                string[] pair = arg.TrimStart('/').Split(new char[] { '=' }, 2);
                installer.Context.Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "true";
            }

            Hashtable state = new Hashtable();
            if (installer.Context.Parameters.ContainsKey("u"))
                installer.Uninstall(state);
            else
            {
                installer.Install(state);
                installer.Commit(state);
            }
        }
    }
}
