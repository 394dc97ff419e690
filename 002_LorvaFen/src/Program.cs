/*
 * Reads the command-line switches /P1= and /P2= and opens the main form with their values, or with
 * empty strings when a switch is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorvaFen
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ArrayList objArgs = new ArrayList();
            string strCustomerFilter = "";
            string strCmdLineParam2 = "";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                string strWork = "";
                foreach (string item in args)
                {
                    objArgs.Add(item);
                }
                foreach (String item in objArgs)
                {
                    strWork = "";
                    strWork = item.ToString();
                    strWork.Trim();
                    // Uppercasing makes the switch names case-insensitive and also uppercases the
                    // value, e.g. '/p1=acme' becomes 'ACME' once the four-character prefix is
                    // removed; if a switch appears twice, the last one wins.
                    strWork = strWork.ToUpper();
                    if (strWork.StartsWith("/P1="))
                    {
                        strCustomerFilter = strWork.Remove(0, 4);
                    }
                    if (strWork.StartsWith("/P2="))
                    {
                        strCmdLineParam2 = strWork.Remove(0, 4);
                    }
                }
            }
            catch (Exception Ex )
            {
                // A parsing error is shown in a dialog, and the form still opens with whatever
                // values were read before it.
                MessageBox.Show(Ex.Message, "ProgP");
            }
            Application.Run(new frmMain(strCustomerFilter, strCmdLineParam2));
        }
    }
}
