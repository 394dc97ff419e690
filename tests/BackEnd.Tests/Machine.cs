using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace BackEnd.Tests
{
    /// <summary>
    /// The machine as the README's steps leave it, for the tests of every part: files of the repository,
    /// databases made from the shipped schemas with sqlite3 (as the start scripts make them), and the
    /// registry values that the installs (and Windows) leave, put back by RestoreRegistry.
    /// </summary>
    internal static class Machine
    {
        static readonly Dictionary<string, object> s_SavedRegistry = new Dictionary<string, object>();

        /// <summary>A file of the repository, e.g. "stubs/OnSiteEstimator/OSE.sql".</summary>
        public static string Repo(string relative = "") { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Here()), "..", "..", relative)); }

        static string Here([CallerFilePath] string me = "") { return me; }

        /// <summary>
        /// A SQLite file (the SQL Server Compact stand-in) made from a schema script with sqlite3.
        /// </summary>
        public static void MakeDatabase(string file, string sql)
        {
            var psi = new ProcessStartInfo("sqlite3", "\"" + file + "\"") { UseShellExecute = false, RedirectStandardInput = true };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                p.WaitForExit();
            }
        }

        /// <summary>
        /// What stubs/OnSiteEstimator/setup.sh leaves with OSE_DATA=dir: LuxDB35.sdf made from OSE.sql
        /// (and extraSql), TakeoffsWEB, and OSE dbPath and dbName. Returns the database file.
        /// </summary>
        public static string InstallEstimator(string dir, string extraSql = "")
        {
            string db = Path.Combine(dir, "LuxDB35.sdf");
            Directory.CreateDirectory(Path.Combine(dir, "TakeoffsWEB"));
            MakeDatabase(db, File.ReadAllText(Repo("stubs/OnSiteEstimator/OSE.sql")) + "\n" + extraSql);
            SetRegistry("OSE", "dbPath", dir);
            SetRegistry("OSE", "dbName", "LuxDB35");
            return db;
        }

        /// <summary>Sets HKCU Software\Zenvono\app name; the value it had is kept for RestoreRegistry.</summary>
        public static void SetRegistry(string app, string name, string value) { SetRegistryValue("Software\\Zenvono\\" + app, name, value); }

        /// <summary>Sets HKCU key name; the value it had is kept for RestoreRegistry.</summary>
        public static void SetRegistryValue(string key, string name, object value)
        {
            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(key))
            {
                if (!s_SavedRegistry.ContainsKey(key + "|" + name)) s_SavedRegistry[key + "|" + name] = reg.GetValue(name);
                reg.SetValue(name, value);
            }
        }

        public static void RestoreRegistry()
        {
            foreach (KeyValuePair<string, object> kv in s_SavedRegistry)
            {
                string[] k = kv.Key.Split('|');
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(k[0]))
                {
                    if (kv.Value == null) key.DeleteValue(k[1], false); else key.SetValue(k[1], kv.Value);
                    key.Flush();
                }
            }
            s_SavedRegistry.Clear();
        }
    }
}
