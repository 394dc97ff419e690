using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BackEnd.Tests.GBS
{
	/// <summary>
	/// Runs GBSClient.exe's own Main on a thread of the AppDomain it is created in, and calls the
	/// window's private handlers on that thread by reflection. A dialog that opens meanwhile is
	/// answered: a message box is closed and its text returned, any other dialog gets the given
	/// "control.Property=value" settings and its OK button.
	/// </summary>
	public class GBSClientDriver : MarshalByRefObject
	{
		private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		private Form m_oForm;

		public void Open(string sExe)
		{
			new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(sExe)) { IsBackground = true }.Start();
			this.Wait(() => (this.m_oForm = Forms().FirstOrDefault(f => f.Name == "GBSClient" && f.Visible)) != null);
		}

		public void Close()
		{
			this.m_oForm.Invoke(new Action(this.m_oForm.Close));
		}

		/// <summary>Calls handler(the form, EventArgs.Empty); returns the text of a message box it showed, or null.</summary>
		public string Invoke(string sHandler, params string[] sDialogSettings)
		{
			MethodInfo oHandler = this.m_oForm.GetType().GetMethod(sHandler, ANY);
			IAsyncResult oCall = this.m_oForm.BeginInvoke(new Action(() => oHandler.Invoke(this.m_oForm, new object[] { this.m_oForm, EventArgs.Empty })));
			string sMessage = this.Wait(() => oCall.IsCompleted, sDialogSettings);
			if (!oCall.IsCompleted) throw new TimeoutException(sHandler + " did not return.");
			this.m_oForm.EndInvoke(oCall);
			return sMessage;
		}

		public string Get(string sPath)
		{
			return (string)this.m_oForm.Invoke(new Func<string>(() => Convert.ToString(Walk(this.m_oForm, sPath, null))));
		}

		public void Set(string sPath, string sValue)
		{
			this.m_oForm.Invoke(new Action(() => Walk(this.m_oForm, sPath, sValue)));
		}

		/// <summary>The display texts of a list control's items.</summary>
		public string[] Items(string sControl)
		{
			return (string[])this.m_oForm.Invoke(new Func<string[]>(() =>
			{
				ListControl oList = (ListControl)Walk(this.m_oForm, sControl, null);
				return ((System.Collections.IEnumerable)Walk(oList, "Items", null)).Cast<object>().Select(oList.GetItemText).ToArray();
			}));
		}

		private static Form[] Forms()
		{
			try { return Application.OpenForms.Cast<Form>().ToArray(); }
			catch (InvalidOperationException) { return new Form[0]; }
		}

		private static object Walk(object o, string sPath, string sValue)
		{
			string[] sParts = sPath.Split('.');
			for (int i = 0; i < sParts.Length; i++)
			{
				PropertyInfo oProp = o.GetType().GetProperty(sParts[i], ANY);
				FieldInfo oField = o.GetType().GetField(sParts[i], ANY);
				if (i == sParts.Length - 1 && sValue != null)
				{
					object oValue = Convert.ChangeType(sValue, oProp != null ? oProp.PropertyType : oField.FieldType);
					if (oProp != null) oProp.SetValue(o, oValue); else oField.SetValue(o, oValue);
					return null;
				}
				o = oProp != null ? oProp.GetValue(o) : oField.GetValue(o);
			}
			return o;
		}

		private string Wait(Func<bool> fDone, params string[] sDialogSettings)
		{
			string sMessage = null;
			for (int i = 0; i < 600 && !fDone(); i++)
			{
				Thread.Sleep(50);
				Form oDialog = Forms().FirstOrDefault(f => f != this.m_oForm && f.Visible && f.Modal);
				if (oDialog == null) continue;
				oDialog.Invoke(new Action(() =>
				{
					FieldInfo oText = oDialog.GetType().GetField("msgbox_text", ANY);
					if (oText != null)
					{
						sMessage = (string)oText.GetValue(oDialog);
						oDialog.Close();
						return;
					}
					foreach (string sSetting in sDialogSettings)
					{
						Walk(oDialog, sSetting.Split('=')[0], sSetting.Split('=')[1]);
					}
					((Button)oDialog.AcceptButton).PerformClick();
				}));
			}
			return sMessage;
		}
	}
}
