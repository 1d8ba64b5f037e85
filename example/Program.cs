/*
 * Runs the back end once from start to finish. It builds the database from schema.sql when the
 * file is missing and gets the data layer from the factory. It then creates an admin, a group, a
 * user and a card, each only when absent, so repeated runs add nothing twice. Finally it signs the
 * admin in, lists the users, writes one security log entry and prints what it reads back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using DALFactory;
using DBUtility;
using IDAL;

namespace Example
{
    /// <summary>
    /// 示例：通过DALFactory取得数据访问层，完成管理员登录、建组、建用户与卡、查询用户、写安全日志
    /// </summary>
    class Program
    {
        static void Main()
        {
            //数据库文件不存在时，按AccessDAL附带的schema.sql建库
            string file = (string)new DbConnectionStringBuilder { ConnectionString = AccessHelper.SqlString }["Data Source"];
            // The path comes from the same connection string AccessHelper uses, so the existence
            // check and the schema run point at one file. The whole script runs as a single
            // command.
            if (!File.Exists(file))
            {
                AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            }
            IDataAccess dal = DateAccess.CreateDataAccessFactory();

            // The one-argument AuthAdmin returns 0 for an absent account, so the default admin is
            // created only on the first run.
            if (dal.AuthAdmin("admin") == 0)
            {
                dal.NewAdmin("admin", "admin123", 1);
            }
            if (dal.AuthAdmin("admin", "admin123") == 1)
            {
                dal.UpdateAdminDate("admin");
                DataRow flag = dal.SelectAdminFlag("admin").Tables[0].Rows[0];
                Console.WriteLine("admin signed in: FirstFlag={0} ResetFlag={1}", flag["FirstFlag"], flag["ResetFlag"]);
            }

            if (dal.SelectUsergroupName("Staff") == 0)
            {
                dal.AddUserGroup("Staff", "staff-tag");
            }
            // AddUserGroup returns a row count, not the id, so the id is read back by searching on
            // the name and taking the first row in groupid order.
            string groupid = dal.SelectAllUsergroup("Staff", "groupid").Tables[0].Rows[0]["groupid"].ToString();
            if (dal.IsEmployeeExist("", "E1001") == 0)
            {
                dal.NewUser("E1001", "Mei", "Chen", "Finance", "pw", "C-7001", "10.0.0.5", "00-1A-2B-3C-4D-5E", "1", DateTime.Now.ToString(), groupid, "13", "6", "", "1", "1000", "1000", "0", "staff", "10", "", "");
            }
            // The card and its link to the user are added together, keyed on whether the card
            // exists.
            if (dal.AuthCard("C-7001") == 0)
            {
                dal.InsertCard("C-7001");
                dal.InsertUserCardAuth("C-7001", "E1001");
            }
            foreach (DataRow user in dal.SearchAllUsers("", "FullName").Tables[0].Rows)
            {
                Console.WriteLine("user {0} {1}, card {2}, group {3}", user["EmployeeID"], user["FullName"], user["CardID"], user["GroupName"]);
            }

            dal.InsertSysLog("admin", 1, "example run", "1");
            Console.WriteLine("security log entries: {0}", dal.GetSysLogCount(""));
        }
    }
}
