using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests.LorvaFen
{
    // The registry value DataPath is shared by every MilaFen class: these tests run one at a time.
    [CollectionDefinition("LorvaFen", DisableParallelization = true)]
    public class LorvaFenCollection : ICollectionFixture<LorvaFenCollection.Cleanup>
    {
        /// <summary>After the collection's last test: its data folder removed, the registry put back.</summary>
        public sealed class Cleanup : IDisposable { public void Dispose() { LF.Clean(); } }
    }

    /// <summary>
    /// Helpers of the 002 tests: a data folder the registry points at (as start.sh makes it),
    /// reflection on the forms' private members, and a driver that answers the modal dialogs.
    /// </summary>
    internal static class LF
    {
        const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static string s_LastDataPath;

        /// <summary>
        /// A new data folder as start.sh makes it (the shipped files in Data, UpdateFiles), set as DataPath;
        /// what the previous test left is cleaned up first.
        /// </summary>
        public static string NewDataPath()
        {
            Clean();
            string dir = Path.Combine(Path.GetTempPath(), "lf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            Directory.CreateDirectory(Path.Combine(dir, "UpdateFiles"));
            foreach (string f in new[] { "UOM.xsd", "UOM.xml", "MilaFenOptions.xml" })
                File.Copy(Machine.Repo("002_LorvaFen/Data/" + f), Path.Combine(dir, "Data", f));
            Machine.SetRegistry("MilaFen", "DataPath", dir);
            return s_LastDataPath = dir;
        }

        /// <summary>
        /// Removes the last test's data folder and puts back the registry values that it set.
        /// </summary>
        public static void Clean()
        {
            if (s_LastDataPath != null)
            {
                try { Directory.Delete(s_LastDataPath, true); } catch (IOException) { }
            }
            s_LastDataPath = null;
            Machine.RestoreRegistry();
        }

        public static string Log(string dir)
        {
            string f = Path.Combine(dir, "MilaFen.log");
            return File.Exists(f) ? File.ReadAllText(f) : "";
        }

        public static Type Type(string name) { return typeof(global::LorvaFen.frmMain).Assembly.GetType("LorvaFen." + name); }

        public static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, ANY);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Click(object form, string item)
        {
            object c = Get(form, item);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
        }

        /// <summary>
        /// The main window as Program starts it (Load has run).
        /// </summary>
        public static global::LorvaFen.frmMain Main(string p1 = "", string p2 = "")
        {
            var f = new global::LorvaFen.frmMain(p1, p2);
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static global::LorvaFen.clsData Options(Form main) { return (global::LorvaFen.clsData)Get(main, "objOptions"); }

        /// <summary>
        /// Runs action while a timer answers the dialogs it opens: each open form whose type name is
        /// a key gets its handler once; message boxes are closed and their captions and texts returned.
        /// </summary>
        public static List<string> Drive(Action action, Dictionary<string, Action<Form>> handlers = null)
        {
            var messages = new List<string>();
            var done = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (done.Contains(f) || !f.Visible) continue;
                    string name = f.GetType().Name;
                    Action<Form> h;
                    if (name == "MessageBoxForm")
                    {
                        done.Add(f);
                        messages.Add(f.Text + ": " + Get(f, "msgbox_text"));
                        f.Close();
                    }
                    else if (handlers != null && handlers.TryGetValue(name, out h))
                    {
                        // Posted, so that a dialog the handler opens is answered by the next tick
                        // (Mono does not tick a timer again while its handler runs).
                        done.Add(f);
                        f.BeginInvoke(h, f);
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return messages;
        }

        /// <summary>
        /// A python3-pyftpdlib server on 127.0.0.1 with the login u / p, serving root.
        /// </summary>
        public sealed class Ftp : IDisposable
        {
            public readonly int Port;
            readonly System.Diagnostics.Process m_Process;

            public Ftp(string root)
            {
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                var psi = new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                    "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -w -u u -P p -d \"" + root + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;
                m_Process = System.Diagnostics.Process.Start(psi);
                m_Process.BeginErrorReadLine();
                m_Process.BeginOutputReadLine();
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", Port)) return; }
                    catch (SocketException) { System.Threading.Thread.Sleep(100); }
                }
                throw new InvalidOperationException("FTP server did not start");
            }

            public void Set(global::LorvaFen.clsData o, string serverFile, string password = "p")
            {
                o.Import_UseLocalFolderYN = false;
                o.Import_strServerAddress = "127.0.0.1";
                o.Import_iServerPort = Port;
                o.Import_strUserName = "u";
                o.Import_strPassword = password;
                o.Import_strTransferMode = "Pasive";
                o.Import_strTransferProtocol = "FTP";
                o.Import_strServerFolder = serverFile;
            }

            public void Dispose()
            {
                if (!m_Process.HasExited) m_Process.Kill();
                m_Process.WaitForExit();
                m_Process.Dispose();
            }
        }

        public static string Query(string file, string sql)
        {
            var psi = new ProcessStartInfo("sqlite3", "\"" + file + "\" \"" + sql + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s.Trim();
            }
        }
    }
}
