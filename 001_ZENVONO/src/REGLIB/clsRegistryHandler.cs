using System;
using Microsoft.Win32;
using ZENVONO.PARAMLIB;

namespace ZENVONO.REGLIB
{
	/// <summary>
	/// Reads and writes named values under HKEY_CURRENT_USER\Software\ + PROPS.APP_REG_PATH
	/// (Software\Zenvono\Luxpediter by default). Errors are logged; a value that cannot be read
	/// comes back as null.
	/// </summary>
	public class clsRegistryHandler
	{
		public clsRegistryHandler()
		{}

		private static string RegKeyPath
		{
			get
			{
				return "Software\\" + PROPS.APP_REG_PATH.TrimStart('\\');
			}
		}

		public void WriteVal(string strValueName, object objValue)
		{
			try
			{
				using (RegistryKey rkApp = Registry.CurrentUser.CreateSubKey(RegKeyPath))
				{
					rkApp.SetValue(strValueName, objValue);
				}
			}
			catch (Exception ex)
			{
				clsErrorHandler.AddErrorItem(ex);
			}
		}

		public object ReadVal(string strValueName)
		{
			object objRetVal = null;
			try
			{
				using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(RegKeyPath))
				{
					if (rkApp != null)
					{
						objRetVal = rkApp.GetValue(strValueName);
					}
				}
			}
			catch (Exception ex)
			{
				clsErrorHandler.AddErrorItem(ex);
			}
			return objRetVal;
		}

	}//clsRegistryHandler END

}//REGLIB NS END
