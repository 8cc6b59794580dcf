// Stand-in for SQL Server (which cannot run here): speaks TDS to System.Data.SqlClient and hands every request on to MariaDB.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    public static string MySqlBase = "Server=127.0.0.1;Port=3306;User ID=root;Password=";
    public static bool Log;
    static int nextSpid = 51;

    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = 1433;
        string bind = "127.0.0.1";
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value for " + a);
            switch (a)
            {
                case "--port": port = int.Parse(Next()); break;
                case "--mysql": MySqlBase = Next(); break;
                case "--bind": bind = Next(); break;
                case "--log": Log = true; break;
                case "-h": case "--help":
                    Console.WriteLine("usage: dotnet SqlServer.dll --port 14330 --mysql \"Server=127.0.0.1;Port=13306;User ID=root;Password=\" [--bind 127.0.0.1] [--log]");
                    return 0;
                default: Console.Error.WriteLine("unknown option " + a); return 2;
            }
        }
        var listener = new TcpListener(IPAddress.Parse(bind), port);
        listener.Start(512);
        Console.WriteLine($"SQL Server stand-in listening on {bind}:{port}, forwarding to MariaDB");
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (SocketException) { continue; }
            client.NoDelay = true;
            // Connection numbers go out as the SPID in every TDS packet header. They count up from
            // 52 and drop back to 51 after 30000, so two open connections can share a number.
            int spid = Interlocked.Increment(ref nextSpid);
            if (spid > 30000) { Interlocked.Exchange(ref nextSpid, 51); }
            _ = Task.Run(async () =>
            {
                try { await new Session(client, (ushort)spid).RunAsync(); }
                catch (Exception ex) { if (Log) Console.Error.WriteLine($"[{spid}] connection ended: {ex.Message}"); }
                finally { client.Dispose(); }
            });
        }
    }
}
