/*
 * Static entry point that hands the shared DataSet and date-range patient lookups to the object
 * returned by RegistrationProvider.Instance().
 */
using System;
using System.Data;

namespace HMIS.Main.Registration_Comm
{
    public class Registration
    {
        /// <summary>
        /// Each get or set calls Instance() again and stores nothing here.
        /// </summary>
        public static DataSet ds
        {
            get { return RegistrationProvider.Instance().ds; }
            set { RegistrationProvider.Instance().ds = value; }
        }

        public static System.Data.DataTable GetPatientsByRegDate(DateTime from, DateTime to)
        { return RegistrationProvider.Instance().GetPatientsByRegDate(from, to); }


    }
}
