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
        DbCommand _command = null;  
        string _connectionString;

        #endregion

        #region properties

        public Microsoft.Practices.EnterpriseLibrary.Data.Database database
        {

            get
            {
                // Rebuilds the database object if the constructor left it null.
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
                // The connection string is stored before the database is built so the database
                // property can retry creation later.
                _connectionString = connectionString;
                _database = new SqlDatabase(connectionString);
            }
            catch (SqlException)
            {
            }
        }


        public override DataTable GetPatientsByRegDate(DateTime from, DateTime to)
        {
            // The command is kept in a field, so concurrent calls on the shared provider overwrite
            // each other's command.
            _command = database.GetStoredProcCommand("GetPatientsByRegistrationDateLimit");
            database.AddInParameter(_command, "fromDate", DbType.DateTime, from);
            database.AddInParameter(_command, "toDate", DbType.DateTime, to);
            // Only the first result set is returned; any further result sets from the procedure
            // are dropped.
            return database.ExecuteDataSet(_command).Tables[0];
        }
    }

}
