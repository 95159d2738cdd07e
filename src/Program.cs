/*
 * Finds the PostgreSQL 9.2 installation that matches the processor bitness, and puts its bin
 * folder at the front of the machine-wide PATH. Archi picks the 64-bit or the 32-bit registry key,
 * and Main then runs the same lookup-and-prepend steps in either branch. If the key is missing, an
 * error goes to stderr and the exit code is set to 1.
 */
using Microsoft.Win32;
using System;
namespace PostEnvire {
    class Program {
        /// <summary>
        /// Returns 32 when the variable is missing or empty, or when its first three characters
        /// match "x86" ignoring case, and 64 otherwise. For example, "AMD64" gives 64 and "x86"
        /// gives 32.
        /// </summary>
        static int Archi() {
            string architecture = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            return (!string.IsNullOrEmpty(architecture) && string.Compare(architecture, 0, "x86", 0, 3, true) != 0) ? 64 : 32;
        }
        /*Создание пути в переменную среды*/
        static void Main(string[] args) {
            if (Archi() == 64) {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PostgreSQL\Installations\postgresql-x64-9.2"))
                {
                    if (key == null)
                    {
                        Console.Error.WriteLine("PostgreSQL 9.2 (64-bit) is not installed.");
                        System.Environment.ExitCode = 1;
                        return;
                    }
                    // "Base Directory" plus "\bin", so "C:\PG\9.2" becomes "C:\PG\9.2\bin".
                    string mypath = (string)key.GetValue("Base Directory") + "\\bin";
                    string oldPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine);
                    // Contains is a plain substring test, so a longer PATH entry that includes
                    // mypath also counts as already present.
                    if (!oldPath.Contains(mypath))
                    {
                        // An empty PATH gets just mypath, with no trailing separator.
                        if (!oldPath.Equals(""))
                        {
                            oldPath = mypath + ";" + oldPath;
                        }
                        else
                        {
                            oldPath = mypath;
                        }
                    }
                    // Writes PATH even when it is unchanged.
                    Environment.SetEnvironmentVariable(@"PATH", oldPath, EnvironmentVariableTarget.Machine);
                }

            }
            else
            {
                // Same steps as the 64-bit branch, using the 32-bit key.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PostgreSQL\Installations\postgresql-9.2"))
                {
                    if (key == null)
                    {
                        Console.Error.WriteLine("PostgreSQL 9.2 (32-bit) is not installed.");
                        System.Environment.ExitCode = 1;
                        return;
                    }
                    string mypath = (string)key.GetValue("Base Directory") + "\\bin";
                    string oldPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine);
                    if (!oldPath.Contains(mypath))
                    {
                        if (!oldPath.Equals(""))
                        {
                            oldPath = mypath + ";" + oldPath;
                        }
                        else
                        {
                            oldPath = mypath;
                        }
                    }
                    Environment.SetEnvironmentVariable(@"PATH", oldPath, EnvironmentVariableTarget.Machine);
                }
            }
        }
    }
}
