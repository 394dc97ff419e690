/*
 * Gives the client one shared, synchronized settings object whose read-only properties each look
 * up one named value: the two consumer credentials, the SOAP service address, the site link and
 * the forgotten-user-ID link. A value the config does not supply comes back as its attribute
 * default, which is an empty string for the credentials and a local address for the three URLs.
 * MySettingsProperty.Settings hands out the same instance as Default.
 */
using System.Configuration;

namespace GBSClient.My
{
	/// <summary>
	/// Application settings, read from the applicationSettings/GBSClient.My.MySettings section of
	/// GBSClient.exe.config. The consumer key and secret are stored encrypted with ClientSecurity.
	/// </summary>
	internal sealed partial class MySettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Created once, when the type is first used; Synchronized wraps it so that reads from
		/// several threads are serialized.
		/// </summary>
		private static MySettings defaultInstance = (MySettings)ApplicationSettingsBase.Synchronized(new MySettings());

		public static MySettings Default
		{
			get { return defaultInstance; }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("")]
		public string identityOAuthConsumerKey
		{
			get { return (string)this["identityOAuthConsumerKey"]; }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("")]
		public string identityOAuthConsumerSecret
		{
			get { return (string)this["identityOAuthConsumerSecret"]; }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("http://127.0.0.1:8741/GBS")]
		public string GBSSoap_ServiceAddress
		{
			get { return (string)this["GBSSoap_ServiceAddress"]; }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("http://127.0.0.1:8741/GBS/")]
		public string GBS_Link
		{
			get { return (string)this["GBS_Link"]; }
		}

		[ApplicationScopedSetting()]
		[DefaultSettingValue("http://127.0.0.1:8741/GBS/ForgotUserID")]
		public string GBS_ForgotUserID_Link
		{
			get { return (string)this["GBS_ForgotUserID_Link"]; }
		}
	}

	internal static class MySettingsProperty
	{
		internal static MySettings Settings
		{
			get { return MySettings.Default; }
		}
	}
}
