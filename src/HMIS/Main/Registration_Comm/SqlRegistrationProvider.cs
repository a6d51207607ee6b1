/*
 * SQL Server implementation of RegistrationProvider. It runs the stored procedure
 * GetPatientsByRegistrationDateLimit through Enterprise Library's SqlDatabase and returns the
 * first result table. The constructor keeps the connection string, so the database property can
 * build a SqlDatabase later if the field is still null.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace HMIS.Main.Registration_Comm
{

    public class SqlRegistrationProvider: RegistrationProvider
    {
        #region variables

        SqlDatabase _database = null;
        string _connectionString;

        #endregion

        #region properties

        public Microsoft.Practices.EnterpriseLibrary.Data.Database database
        {

            get
            {
                // If the constructor's attempt threw a SqlException, that exception was swallowed
                // and _database is still null. This getter then retries with the saved connection
                // string on first use.
                if (_database == null)
                    _database = new SqlDatabase(_connectionString);

                return _database;
            }
            private set
            { }
        }

        #endregion

        public SqlRegistrationProvider(string connectionString)
        {
            try
            {
                _connectionString = connectionString;
                _database = new SqlDatabase(connectionString);
            }
            catch (SqlException)
            {
            }
        }


        public override DataTable GetPatientsByRegDate(DateTime from, DateTime to)
        {
            // Each call builds its own command, so concurrent calls on the shared provider keep
            // their own dates.
            DbCommand command = database.GetStoredProcCommand("GetPatientsByRegistrationDateLimit");
            // The names fromDate and toDate must match the procedure's parameter names, and both
            // values are bound as DbType.DateTime.
            database.AddInParameter(command, "fromDate", DbType.DateTime, from);
            database.AddInParameter(command, "toDate", DbType.DateTime, to);
            // Only the first result set is returned; any further tables the procedure produces are
            // dropped.
            return database.ExecuteDataSet(command).Tables[0];
        }
    }

}
