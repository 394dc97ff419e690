using System.ServiceModel;
using GBSClient.ServiceGBSSOAP;

namespace GBSClient
{
	/// <summary>
	/// Signs a user in with the application's OAuth consumer key and secret. GetAccessToken returns
	/// the service's reply as it is: an access token, or an error text ("-NN message") that the
	/// caller shows.
	/// </summary>
	public class OAuthAuthenticate
	{
		private string consumerKey;
		private string consumerSecret;

		public OAuthAuthenticate(string consumerKey, string consumerSecret)
		{
			this.consumerKey = consumerKey;
			this.consumerSecret = consumerSecret;
		}

		public string GetAccessToken(string userName, string password)
		{
			BasicHttpBinding basicHttpBinding = new BasicHttpBinding("ClientBinding");
			EndpointAddress endpointAddress = new EndpointAddress(My.MySettingsProperty.Settings.GBSSoap_ServiceAddress);
			GBS_oInitializeClient gBS_oInitializeClient = new GBS_oInitializeClient(basicHttpBinding, endpointAddress);
			string reply = gBS_oInitializeClient.GBS_oInitialize(userName, password, this.consumerKey, this.consumerSecret);
			gBS_oInitializeClient.Close();
			return reply;
		}
	}
}
