// Stand-in for Enterprise Library's data block (Microsoft.Practices.EnterpriseLibrary.Data), which no
// registry serves. SQL Server does not run here, so SqlDatabase hands on to a MariaDB server through
// the MySqlConnector package; only the members that the project calls are here.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string _connectionString;
        private readonly DbProviderFactory _factory;

        protected Database(string connectionString, DbProviderFactory factory)
        {
            _connectionString = connectionString;
            _factory = factory;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            DbCommand command = _factory.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = storedProcedureName;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        /// <summary>Opens a connection, fills a new DataSet with the command's results and closes it.</summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            using (DbConnection connection = _factory.CreateConnection())
            using (DbDataAdapter adapter = _factory.CreateDataAdapter())
            {
                connection.ConnectionString = _connectionString;
                connection.Open();
                command.Connection = connection;
                adapter.SelectCommand = command;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString) : base(connectionString, MySqlConnectorFactory.Instance)
        {
        }
    }
}
