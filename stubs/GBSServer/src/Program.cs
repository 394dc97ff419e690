// Starts the building-analysis stand-in (AnalysisServer): GBSServer.exe PORT DATAFOLDER.
using System;
using System.Threading;

namespace GBSServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			AnalysisServer oServer = new AnalysisServer(int.Parse(args[0]), args[1]);
			oServer.Start();
			Console.WriteLine("GBS stand-in listening on " + oServer.ServiceAddress + ", data in " + args[1]);
			new ManualResetEvent(false).WaitOne();
		}
	}
}
