using System.Diagnostics;

namespace Phoenix.Tests
{
    /// <summary>Reads the test database (MariaDB behind the SQL Server stand-in) to check what a page changed.</summary>
    public static class Db
    {
        private static readonly string Socket = Environment.GetEnvironmentVariable("PHOENIX_DB_SOCKET")
            ?? Path.Combine(AppContext.BaseDirectory, "../../../../.run/mysql.sock");

        /// <summary>Runs SQL in database smart; returns the first column of the first row, or null.</summary>
        public static string Scalar(string sql)
        {
            var p = Process.Start(new ProcessStartInfo("mariadb", new[] { "-S", Socket, "-uroot", "-N", "-B", "smart", "-e", sql })
                { RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd(), error = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException(error);
            var line = output.Split('\n')[0];
            return output.Length == 0 ? null : line.Split('\t')[0];
        }
    }
}
