/*
 * Reports whether another process has the same process name as the running one. OnlyOneInstance
 * reruns the full process scan on every read. An error shown through Misc leaves the answer as it
 * stood: true, unless a match was already found.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Zenvono.QG
{
    public class clsInstance
    {
        private const string MSG_TITLE = "C_Instance";
        protected string strMsg;
        protected Misc objMisc;

        public clsInstance()
        {
            objMisc = new Misc();
        }

        public bool OnlyOneInstance
        {
            get { return TestForSingleInstance();}
        }

        private bool TestForSingleInstance() 
        {
            bool r = true;
            try
            {
                System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process proc in procs)
                {
                    if (proc.Id == System.Diagnostics.Process.GetCurrentProcess().Id)
                    {
                        strMsg = "\n\n" + proc.ProcessName + " instance found !\nID = " + proc.Id;
                    }

                    // A match needs the same name but a different Id, so the current process never
                    // counts against itself; each further copy appends to strMsg and keeps the
                    // result false.
                    if ((proc.ProcessName == System.Diagnostics.Process.GetCurrentProcess().ProcessName) &&
                        (proc.Id != System.Diagnostics.Process.GetCurrentProcess().Id))
                    {
                        strMsg = strMsg + "\nanother instance of " + proc.ProcessName + " found !\nID = " + proc.Id;
                        r = false;
                    }
                }
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, MSG_TITLE + ":SI", true,true);
            }
            return r;
        }
        
    }

}
