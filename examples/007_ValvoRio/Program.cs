// Example of 007_ValvoRio: validates a login and uploads data through clsWebService against a running
// MVP web service (the stand-in stubs/MVPServer).
//   mono ValvoRioExample.exe <service URL> <login> <password> <log folder>
// clsWebService (app 1, the On-Site Estimator) writes RallaZo.log to the registry value OSE dbPath;
// when that value is empty, the example sets it to <log folder>, as the Estimator's installer would.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.Win32;
using ValvoRio;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length != 4)
        {
            Console.Error.WriteLine("usage: ValvoRioExample.exe <service URL> <login> <password> <log folder>");
            return 2;
        }
        string url = args[0], login = args[1], password = args[2];

        Directory.CreateDirectory(args[3]);
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Zenvono\\OSE"))
        {
            if (string.IsNullOrEmpty(key.GetValue("dbPath") as string))
                key.SetValue("dbPath", Path.GetFullPath(args[3]));
            Console.WriteLine("Log: " + Path.Combine((string)key.GetValue("dbPath"), "RallaZo.log"));
        }

        clsWebService ws = new clsWebService(1);

        int login_ok = ws.ValidateUserLogin(login, password, url);
        Console.WriteLine("ValidateUserLogin: " + login_ok + (login_ok == 1 ? " (valid)" : " (refused)"));
        if (login_ok != 1)
            return 1;

        // The service takes the data as Base64 of GZip-compressed UTF-8 XML, as 002 and 005 send it.
        string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><OseData><Version>1</Version>" +
                     "<Product><ProductID>1</ProductID><Operation>INSERT</Operation><Sku>2X4-8</Sku>" +
                     "<Description>Stud 2x4x8</Description><Unit>EA</Unit><ListPrice>3.49</ListPrice></Product></OseData>";
        MemoryStream ms = new MemoryStream();
        using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(xml);
            gz.Write(bytes, 0, bytes.Length);
        }
        int upload = ws.Upload(2, login, password, url, Convert.ToBase64String(ms.ToArray()));
        Console.WriteLine("Upload: " + upload + (upload == 1 ? " (stored by the service)" : " (failed, see the log)"));
        return upload == 1 ? 0 : 1;
    }
}
