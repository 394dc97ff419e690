/*
 * WIZARDPROPS exposes wizard settings as static properties. Three of them pass every set to
 * objRH.WriteVal and every get to objRH.ReadVal under a key equal to the property name, keeping a
 * static copy alongside. POSPriceFileName lives only in its static field.
 */
using System;

using ZENVONO.REGLIB;
namespace ZENVONO.PARAMLIB.WIZARD
{
	/// <summary>
	/// Wizard Properties are generically defined values used during the installation wizard.
	/// </summary>
	public class WIZARDPROPS
	{
		public WIZARDPROPS()
		{}
		public static string WIZ_ESTIMATING_APP_NAME
		{
			set
			{

				objRH.WriteVal("WIZ_ESTIMATING_APP_NAME", value);
				m_strWIZ_ESTIMATING_APP_NAME = value;
				
			}
			get
			{
				// Each get overwrites the cached field from ReadVal, so the static default here is
				// never what the getter returns.
				m_strWIZ_ESTIMATING_APP_NAME = objRH.ReadVal("WIZ_ESTIMATING_APP_NAME").ToString();
				return m_strWIZ_ESTIMATING_APP_NAME;
			}
		}
		public static string WIZ_POS_SYSTEM_TYPE
		{
			set
			{

				objRH.WriteVal("WIZ_POS_SYSTEM_TYPE", value);
				m_strWIZ_POS_SYSTEM_TYPE = value;
				
			}
			get
			{
				m_strWIZ_POS_SYSTEM_TYPE = objRH.ReadVal("WIZ_POS_SYSTEM_TYPE").ToString();
				return m_strWIZ_POS_SYSTEM_TYPE;
			}
		}


		public static int PERCENT_DOWNLOADED
		{
			set
			{

				objRH.WriteVal("PERCENT_DOWNLOADED", value);
				m_intPERCENT_DOWNLOADED = value;
				
			}
			get
			{
				// Convert.ToInt16 narrows the stored value, so a value outside -32768 to 32767
				// throws OverflowException.
				m_intPERCENT_DOWNLOADED = Convert.ToInt16(objRH.ReadVal("PERCENT_DOWNLOADED"));
				return m_intPERCENT_DOWNLOADED;
			}
		}

		/// <summary>
		/// Never written to objRH: it returns "estitem.txt" until set, and only for the life of the
		/// process.
		/// </summary>
		public static string POSPriceFileName
		{
			set
			{
				m_strPOSPriceFileName = value;
			}
			get
			{
				return m_strPOSPriceFileName;
			}
		}

		static ZENVONO.REGLIB.clsRegistryHandler objRH = new ZENVONO.REGLIB.clsRegistryHandler();
		static string m_strWIZ_ESTIMATING_APP_NAME="Profit Master";
		static string m_strWIZ_POS_SYSTEM_TYPE = "Profit Master";
		static int m_intPERCENT_DOWNLOADED = 0;
		static string m_strPOSPriceFileName = "estitem.txt";

	}//WIZARDPROPS END

}//WIZARD NS END
