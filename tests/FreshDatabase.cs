/*
 * Gives every test a database rebuilt from schema.sql. The constructor deletes the file named in
 * SqlString, runs the schema and then takes a data layer from the factory. xUnit constructs a new
 * instance for each test. Parallel runs are turned off for the assembly, so no two tests rebuild
 * the shared file at once.
 */
using System;
using System.Data.Common;
using System.IO;
using DALFactory;
using DBUtility;
using IDAL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts on a database made fresh from the schema that ships with AccessDAL, reached through the factory.
    /// </summary>
    public abstract class FreshDatabase
    {
        protected readonly IDataAccess dal;

        protected FreshDatabase()
        {
            File.Delete((string)new DbConnectionStringBuilder { ConnectionString = AccessHelper.SqlString }["Data Source"]);
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            dal = DateAccess.CreateDataAccessFactory();
        }

        protected string AddGroup(string groupname)
        {
            dal.AddUserGroup(groupname, groupname + "-tag");
            // The id is read back by searching on the name, so a name must not also match an
            // earlier group's name.
            return dal.SelectAllUsergroup(groupname, "groupid").Tables[0].Rows[0]["groupid"].ToString();
        }

        protected int AddUser(string userid, string firstname, string lastname, string groupid)
        {
            return dal.NewUser(userid, firstname, lastname, "Sales", "pw", "C-" + userid, "10.0.0.9", "00-11-22-33-44-55", "1", "2026-12-13", groupid, "13", "6", "", "1", "1000", "1000", "0", "staff", "10", "", "");
        }
    }
}
