using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Garbebex.Shared.Common.Database
{
	/// <summary>
	/// This class provides functions for assisting the user with typed-in SQL statements.
	/// </summary>
	public static class SqlHelper
	{
		//----------------------------------------------------------------------------
        /// <summary>
        /// Creates the connection string.
        /// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="initialCatalog">The initial catalog.</param>
		/// <param name="applicationName">Name of the application.</param>
        /// <returns></returns>
        //----------------------------------------------------------------------------
        public static string CreateConnectionString(string dataSource, string initialCatalog, string applicationName)
		{
            if (string.IsNullOrEmpty(dataSource))
            { throw new Base.ParameterNotSuppliedException("dataSource"); }

            if (string.IsNullOrEmpty(applicationName))
            { throw new Base.ParameterNotSuppliedException("applicationName"); }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.InitialCatalog = initialCatalog;
            builder.IntegratedSecurity = true;
            builder.ApplicationName = applicationName;

            return builder.ConnectionString;
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Creates the connection string.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="initialCatalog">The initial catalog.</param>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <returns></returns>
        //----------------------------------------------------------------------------
        public static string CreateConnectionString(string dataSource, string initialCatalog, string user, string password, string applicationName)
        {
            if (string.IsNullOrEmpty(dataSource))
            { throw new Base.ParameterNotSuppliedException("dataSource"); }

            if (string.IsNullOrEmpty(initialCatalog))
            { throw new Base.ParameterNotSuppliedException("initialCatalog"); }

            if (string.IsNullOrEmpty(user))
            { throw new Base.ParameterNotSuppliedException("user"); }

            if (string.IsNullOrEmpty(password))
            { throw new Base.ParameterNotSuppliedException("password"); }

            if (string.IsNullOrEmpty(applicationName))
            { throw new Base.ParameterNotSuppliedException("applicationName"); }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.InitialCatalog = initialCatalog;
            builder.IntegratedSecurity = false;
            builder.UserID = user;
            builder.Password = password;
            builder.ApplicationName = applicationName;

            return builder.ConnectionString;
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Creates the connection string.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="initialCatalog">The initial catalog.</param>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="encrypt">if set to <c>true</c> [encrypt].</param>
        /// <returns></returns>
        //----------------------------------------------------------------------------
        public static string CreateConnectionString(string dataSource, string initialCatalog, string user, string password, string applicationName, bool encrypt)
        {
            if (string.IsNullOrEmpty(dataSource))
            { throw new Base.ParameterNotSuppliedException("dataSource"); }

            if (string.IsNullOrEmpty(initialCatalog))
            { throw new Base.ParameterNotSuppliedException("initialCatalog"); }

            if (string.IsNullOrEmpty(user))
            { throw new Base.ParameterNotSuppliedException("user"); }

            if (string.IsNullOrEmpty(password))
            { throw new Base.ParameterNotSuppliedException("password"); }

            if (string.IsNullOrEmpty(applicationName))
            { throw new Base.ParameterNotSuppliedException("applicationName"); }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.InitialCatalog = initialCatalog;
            builder.IntegratedSecurity = false;
            builder.UserID = user;
            builder.Password = password;
            builder.ApplicationName = applicationName;
            builder.Encrypt = encrypt;

            return builder.ConnectionString;
        }

		//----------------------------------------------------------------------------
        /// <summary>
        /// Verifies the hardcoded validity of a connection string.
        /// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>bool represenation if connection string is valid (no exception thrown)</returns>
        //----------------------------------------------------------------------------
        public static bool IsValidConnectionString(string connectionString)
		{
            if (string.IsNullOrEmpty(connectionString))
            { throw new Base.ParameterNotSuppliedException("connectionString"); }

			try
			{
				System.Data.Common.DbConnectionStringBuilder testString = new System.Data.Common.DbConnectionStringBuilder();
				testString.ConnectionString = connectionString;
				return true; //connectionString syntax is valid
			}
			catch{};
            return false; //exception was thrown; connectionString was not valid
		}

		//------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether a server can be reached with hardcoded login parameters.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <returns>
		///   <c>true</c> if connection can be opened; otherwise, <c>false</c>.
		/// </returns>
        //------------------------------------------------------------------------------
        public static bool CanConnectToDatabaseBServer(string server)
		{
			string connectionString = CreateConnectionString(server, string.Empty, "Garbebex.Database");
			SqlConnection conn = null;
			try
			{
				conn = new SqlConnection(connectionString);
				conn.Open();
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
                    conn.Dispose();
                }
			}

		}

		//------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether a connection can be made on a server with hardcoded login parameters, selecting a database.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <param name="database">The database.</param>
		/// <returns>
		///   <c>true</c> if connection can be opened; otherwise, <c>false</c>.
		/// </returns>
        //------------------------------------------------------------------------------
        public static bool CanConnectToDatabase(string server, string database)
		{
			SqlConnection conn = null;
			string connectionString = CreateConnectionString(server, database, "Garbebex.Database");
			try
			{
				conn = new SqlConnection(connectionString);
				conn.Open();
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
					conn.Dispose();
				}
			}
		}

        //------------------------------------------------------------------------------
        /// <summary>
        /// Checks the database version.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns></returns>
        //------------------------------------------------------------------------------
        public static DatabaseVersion CheckDatabaseVersion(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            { throw new Base.ParameterNotSuppliedException("connectionString"); }

            if (!IsValidConnectionString(connectionString))
            { throw new Base.ParameterNotCorrectException("connectionString"); }

            //Declare the return type that is OTHER by default
            DatabaseVersion databaseVersion = DatabaseVersion.OTHER;

            //SQL statement.
            string sql = "SELECT @@VERSION";

            try
            {
                //Instantiate a sql connection with the supplied connection string
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    //Open the database
                    sqlConn.Open();

                    //Instantiate a sql command with the statement and the connection
                    SqlCommand sqlCmd = new SqlCommand(sql, sqlConn);

                    //Query the return. NOTE: The result is guarenteed to be a string.
                    string results = (string) sqlCmd.ExecuteScalar();

                    //The version number is the first one in the banner; the rest (such as the host's OS version) is not compared.
                    string version = Regex.Match(results, @"\d+\.\d+\.\d+").Value;

                    //Check if the version number starts with 8.00
                    if (version.StartsWith("8.00.")) //8.x.x
                    {
                        //Set the return type
                        databaseVersion = DatabaseVersion.MSSQL2000;
                    }
                    else if (version.StartsWith("9.00."))  //9.x.x
                    {
                        databaseVersion = DatabaseVersion.MSSQL2005;
                    }
                    else if (version.StartsWith("10.0."))  //10.0.x
                    {
                        databaseVersion = DatabaseVersion.MSSQL2008;
                    }
                    else if (version.StartsWith("10.50."))  //10.50.x
                    {
                        databaseVersion = DatabaseVersion.MSSQL2008R2;
                    }
                    else
                    {
                        databaseVersion = DatabaseVersion.OTHER;
                    }

                    //Close the connection to the database
                    sqlConn.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return databaseVersion;
		}
	}
}
