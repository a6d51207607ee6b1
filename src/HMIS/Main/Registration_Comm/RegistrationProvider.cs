/*
 * Abstract entry point for registration data access. Callers get one shared provider through
 * Instance. On its first call, Instance builds a SqlRegistrationProvider from the AdventureWorksDB
 * connection string, and it returns that same object on every later call. Subclasses supply the
 * patient query.
 */
using System;
using System.Data;
using System.Configuration;

namespace HMIS.Main.Registration_Comm
{
    public abstract class RegistrationProvider
    {
        #region variables

        private static RegistrationProvider _provider;
        private DataSet _ds = null;

        #endregion


        #region properties

        public DataSet ds
        {
            get { return _ds; }
            set { _ds = value; }
        }

        #endregion

        #region methods

        public static RegistrationProvider Instance()
        {

        if (_provider == null)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["AdventureWorksDB"].ConnectionString;
            _provider = new SqlRegistrationProvider(connectionString);
        }

        return _provider;
         }


         /// <summary>
         /// Being protected, the constructor lets only subclasses create instances, so callers go
         /// through Instance.
         /// </summary>
         protected RegistrationProvider()        
        { }
         
       
        #endregion
        public abstract DataTable GetPatientsByRegDate(DateTime from, DateTime to);

    }
}
