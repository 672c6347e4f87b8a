/*
 * Hands out SQL Server connections built from one stored connection string, each already opened.
 */
using System;
using System.Data.SqlClient;

namespace Ralvotor 
{
    public class SolnonexConnectionFactory
    {
        private string conString;

        public SolnonexConnectionFactory(string connectionString)
        {
            this.conString = connectionString;
        }

        public string ConnectionString
        {
            get { return conString; }
        }

        public SqlConnection GetConnection()
        {
            SqlConnection con = null;

            // A failure to build or open the connection is logged through ErrLg and rethrown, so a
            // connection is only returned once it is open; the caller is responsible for closing
            // it.
            try
            {
                con = new SqlConnection(conString);
                con.Open();
            }
            catch (Exception e)
            {
                ErrLg.Write("Error trying to create a new connection.\r\n" + e.ToString());
                throw;
            }

            return con;
        }
    }
}
