/*
 * Checks that SolnonexConnectionFactory records a failed connection attempt in the error log and
 * still lets the SqlException reach the caller. The connection string points at a port where
 * nothing listens.
 */
using System.Data.SqlClient;
using System.IO;
using Ralvotor;
using Xunit;

namespace Tests.Ralvotor.NetCom
{
    [Collection("NetCom")]
    public class SqlConnectionTests
    {
        [Fact]
        public void GetConnectionLogsAndRethrowsWhenNoServerAnswers()
        {
            string log = Path.Combine(Path.GetDirectoryName(typeof(ErrLg).Assembly.Location), "Data", "Logs", "ErrorLog.txt");
            // The log's length before the call marks where new text starts. If the file is
            // missing, that length is 0.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            SolnonexConnectionFactory factory = new SolnonexConnectionFactory(
                "Data Source=tcp:127.0.0.1," + NetComTests.FreePort() + ";Initial Catalog=Sites;User ID=bench;Password=bench;Connect Timeout=2");

            Assert.Throws<SqlException>(() => factory.GetConnection());

            // The message is found at or after the old end of the file, so this call is the one
            // that wrote it.
            Assert.True(File.ReadAllText(log).LastIndexOf("Error trying to create a new connection.") >= before);
        }
    }
}
