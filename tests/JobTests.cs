/*
 * Drives each area of the data layer through IDataAccess and checks what it returns and reads
 * back. The areas are RADIUS profiles, admin sign-in, accounts and passwords, groups, users, cards
 * and the logs. Each test starts on an empty database, so counts and first rows depend only on
 * what that test inserts. AuthLog and EnterLog rows are written through AccessHelper directly,
 * since the interface has no insert for them.
 */
using System.Data;
using System.Data.OleDb;
using DALFactory;
using DBUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test for each area of the back end, each through DateAccess.CreateDataAccessFactory().
    /// </summary>
    public class JobTests : FreshDatabase
    {
        /// <summary>
        /// Takes row 0 of table 0 without checking the count, so an empty result throws instead of
        /// failing an assertion.
        /// </summary>
        private static DataRow First(DataSet ds)
        {
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Asserts exactly one row first, so a result with too many or too few rows fails with a
        /// count message instead of reading a wrong row.
        /// </summary>
        private static DataRow Only(DataSet ds)
        {
            Assert.Equal(1, ds.Tables[0].Rows.Count);
            return First(ds);
        }

        [Fact]
        public void FactoryCreatesAccessDal()
        {
            // Every other test goes through whatever this factory returns.
            Assert.IsType<AccessDAL.Access>(DateAccess.CreateDataAccessFactory());
        }

        [Fact]
        public void RadiusProfiles()
        {
            // Insert and update each return 1 row affected. AuthRadiusConfig returns 1 only for an
            // existing profile name.
            Assert.Equal(1, dal.InsertRadiusConfig("office", "1812", "secret1"));
            Assert.Equal(1, dal.InsertRadiusConfig("lab", "1645", "secret2"));
            Assert.Equal(1, dal.AuthRadiusConfig("office"));
            Assert.Equal(0, dal.AuthRadiusConfig("home"));

            Assert.Equal(1, dal.UpdateRadiusConfig("office", "1813", "secret3"));
            DataRow office = First(dal.SelectRadiusConfig("office"));
            // The port is compared through ToString, so the test does not depend on the column's
            // .NET type. The second profile keeps its old secret, showing the update touches only
            // the named profile.
            Assert.Equal("1813", office["PortNumber"].ToString());
            Assert.Equal("secret3", office["NASSecurity"]);
            Assert.Equal("secret2", First(dal.SelectRadiusConfig("lab"))["NASSecurity"]);
        }

        [Fact]
        public void AdministratorSignIn()
        {
            // A type-1 and a type-0 admin are created. A new admin starts active, with FirstFlag 1
            // and ResetFlag 0.
            dal.NewAdmin("alice", "pw1", 1);
            dal.NewAdmin("bob", "pw2", 0);
            Assert.Equal(1, dal.AuthAdmin("alice"));
            Assert.Equal(1, dal.AuthAdmin("alice", "pw1"));
            Assert.Equal(1, dal.AuthenticateAccount("bob", "pw2"));
            DataRow typeflag = First(dal.SelectAdmintypeflag("bob"));
            Assert.Equal("0", typeflag["Type"].ToString());
            Assert.Equal("1", typeflag["ActiveFlag"].ToString());
            DataRow flag = First(dal.SelectAdminFlag("alice"));
            Assert.Equal("1", flag["FirstFlag"].ToString());
            Assert.Equal("0", flag["ResetFlag"].ToString());

            // Two failures give a count of 2 for one account while the other stays at 0, so the
            // counter is kept per account.
            dal.UpdateAdminLoginCount("alice");
            dal.UpdateAdminLoginCount("alice");
            Assert.Equal("2", First(dal.SelectAdminLoginCount("alice"))[0].ToString());
            Assert.Equal("0", First(dal.SelectAdminLoginCount("bob"))[0].ToString());

            dal.UpdateAdminDate("alice");
            DataRow alice = First(dal.SelectAdminByAccount("alice"));
            Assert.Equal("0", alice["FailedLoginCount"].ToString());
            Assert.NotEqual(System.DBNull.Value, alice["LastLoginDate"]);

            // After one more failure, UpdateAdminFlag deactivates the account and zeroes the
            // count. ActivateAdmin with 1 restores ActiveFlag and returns 1.
            dal.UpdateAdminLoginCount("alice");
            dal.UpdateAdminFlag("alice");
            alice = First(dal.SelectAdminByAccount("alice"));
            Assert.Equal("0", alice["ActiveFlag"].ToString());
            Assert.Equal("0", alice["FailedLoginCount"].ToString());
            Assert.Equal(1, dal.ActivateAdmin("alice", 1));
            Assert.Equal("1", First(dal.SelectAdmintypeflag("alice"))["ActiveFlag"].ToString());
        }

        [Fact]
        public void AdministratorAccounts()
        {
            dal.NewAdmin("tag1", "pw", 1);
            dal.NewAdmin("tag2", "pw", 1);
            dal.NewAdmin("root", "pw", 0);
            // Two type-1 admins and one type-0 give a count of 2.
            Assert.Equal(2, dal.GetAdminCount());
            // "Account desc" puts tag2 before tag1; only the first two rows are checked.
            DataRowCollection all = dal.SelectAllAdmin("Account desc").Tables[0].Rows;
            Assert.Equal(new[] { "tag2", "tag1" }, new[] { all[0]["Account"], all[1]["Account"] });
            // The id is passed to SelectAdmin as a string. It stays the same after UpdateAdmin
            // renames the account, so renaming keeps the same row.
            int id = dal.GetAdminID("tag1");
            Assert.Equal("tag1", First(dal.SelectAdmin(id.ToString()))["Account"]);
            // SelectAdminType reads "1" for the account created with type 0 and "0" for the one
            // created with type 1.
            Assert.Equal("1", First(dal.SelectAdminType("root"))[0].ToString());
            Assert.Equal("0", First(dal.SelectAdminType("tag1"))[0].ToString());

            Assert.Equal(1, dal.UpdateAdmin("tag1", "tag9", 0));
            Assert.Equal(id, dal.GetAdminID("tag9"));
            Assert.Equal("0", First(dal.SelectAdminByAccount("tag9"))["Type"].ToString());
            // After tag1 becomes type 0 and root's type is set to "1", the count is still 2.
            Assert.Equal(1, dal.UpdateAdminType("root", "1"));
            Assert.Equal(2, dal.GetAdminCount());

            // After the delete the account no longer exists, and the count drops from 2 to 1.
            Assert.Equal(1, dal.DeleteAdmin("tag2"));
            Assert.Equal(0, dal.AuthAdmin("tag2"));
            Assert.Equal(1, dal.GetAdminCount());
        }

        [Fact]
        public void AdministratorPasswords()
        {
            dal.NewAdmin("alice", "old", 1);
            dal.NewAdmin("bob", "bobpw", 1);
            // With the right old password the change returns 1, only the new password signs in,
            // and FirstFlag is cleared.
            Assert.Equal(1, dal.UpdateAdminPwd("alice", "old", "new"));
            Assert.Equal(1, dal.AuthenticateAccount("alice", "new"));
            Assert.Equal(0, dal.AuthenticateAccount("alice", "old"));
            Assert.Equal("0", First(dal.SelectAdminFlag("alice"))["FirstFlag"].ToString());

            // The second admin is deactivated first, so the reset below must also reactivate it.
            dal.UpdateAdminLoginCount("bob");
            dal.UpdateAdminFlag("bob");
            // The reset returns 1 without the old password, sets ResetFlag and ActiveFlag, and
            // leaves the first admin's password as it was.
            Assert.Equal(1, dal.UpdateAdminPwd("bob", "reset"));
            Assert.Equal(1, dal.AuthAdmin("bob", "reset"));
            DataRow bob = First(dal.SelectAdminByAccount("bob"));
            Assert.Equal("1", bob["ResetFlag"].ToString());
            Assert.Equal("1", bob["ActiveFlag"].ToString());
            Assert.Equal(1, dal.AuthenticateAccount("alice", "new"));
        }

        [Fact]
        public void UserGroups()
        {
            // The name and tag checks return 1 for existing values. The two-argument tag check
            // matches only the tag of that group id, so t2, which belongs to the other group,
            // gives 0.
            Assert.Equal(1, dal.AddUserGroup("Sales", "t1"));
            Assert.Equal(1, dal.AddUserGroup("Research", "t2"));
            Assert.Equal(1, dal.SelectUsergroupName("Sales"));
            Assert.Equal(1, dal.SelectUsergroupauthtag("t2"));
            string sales = First(dal.SelectAllUsergroup("Sales", "groupid"))["groupid"].ToString();
            Assert.Equal(1, dal.SelectUsergroupauthtag(sales, "t1"));
            Assert.Equal(0, dal.SelectUsergroupauthtag(sales, "t2"));

            // Both the name and the tag of the group found by id are rewritten.
            Assert.Equal(1, dal.UpdateUserGroup(sales, "t9", "Field Sales"));
            DataRow group = First(dal.SelectUsergoupID(sales));
            Assert.Equal("Field Sales", group["groupname"]);
            Assert.Equal("t9", group["authtag"]);
            Assert.Equal(2, dal.SelectUsergroup().Tables[0].Rows.Count);
            // "Field" matches only the renamed group. "e" matches both groups, and "groupname
            // desc" puts Research first.
            Assert.Equal(1, dal.GetUserGroupCount("Field"));
            Assert.Equal("Research", First(dal.SelectAllUsergroup("e", "groupname desc"))["groupname"]);

            string research = First(dal.SelectAllUsergroup("Research", "groupid"))["groupid"].ToString();
            AddUser("E1", "Ann", "Lee", sales);
            AddUser("E2", "Bob", "Ray", research);
            AddUser("E3", "Cal", "Day", sales);
            // All three users have department Sales, but the group id keeps E2 out, leaving E1 and
            // E3 in FullName order.
            DataTable members = dal.SelectGroupUsers(sales, "Sales", "FullName").Tables[0];
            Assert.Equal(new object[] { "E1", "E3" }, new[] { members.Rows[0]["EmployeeID"], members.Rows[1]["EmployeeID"] });
            Only(dal.GetGroupUsersCount(sales, "Cal"));

            // The delete succeeds even though the group still has a member, leaving one group.
            Assert.Equal(1, dal.DeleteGroup(research));
            Assert.Equal(1, dal.SelectUsergroup().Tables[0].Rows.Count);
        }

        [Fact]
        public void Users()
        {
            string group = AddGroup("Staff");
            Assert.Equal(1, AddUser("E1", "Ann", "Lee", group));
            Assert.Equal(1, AddUser("E2", "Bob", "Ray", group));
            Assert.Equal(1, dal.AuthUser("E1"));
            Assert.Equal(0, dal.AuthUser("E9"));
            // With an empty old id, IsEmployeeExist returns 1 for a taken id.
            Assert.Equal(1, dal.IsEmployeeExist("", "E2"));
            // Linking cards lets the user search show a CardID for each user.
            dal.InsertUserCardAuth("C1", "E1");
            dal.InsertUserCardAuth("C2", "E2");

            // FullName comes back as first and last name joined by a space, with the group's name
            // alongside.
            DataRow ann = Only(dal.SearchAllUsers("Ann", "FullName"));
            Assert.Equal("Ann Lee", ann["FullName"]);
            Assert.Equal("Staff", ann["GroupName"]);
            // The keyword also matches card ids, so "C2" counts one user.
            Assert.Equal(1, dal.GetUsersCount("C2"));
            DataRow bob = First(dal.SelectUser("E2", "C2"));
            Assert.Equal("Bob", bob["FirstName"]);
            Assert.Equal("Sales", bob["Department"]);

            // The id and card stay the same while the department and level change; the read back
            // shows both.
            Assert.Equal(1, dal.EditUser("E2", "E2", "Rob", "Ray", "Support", "C2", "10.0.0.7", "", "1", "2026-12-14", group, "13", "6", "", "2", "500", "500", "0", "staff", "10", "", ""));
            bob = First(dal.SelectUser("E2", "C2"));
            Assert.Equal("Support", bob["Department"]);
            Assert.Equal("2", bob["UserLevel"].ToString());
            // An unknown user gives 0 rather than throwing.
            Assert.Equal(1, dal.UpdateUserPwd("E2", "newpw"));
            Assert.Equal(0, dal.UpdateUserPwd("E9", "newpw"));

            // Deleting one user leaves the other's row in place.
            Assert.Equal(1, dal.DeleteUser("E1"));
            Assert.Equal(0, dal.AuthUser("E1"));
            Assert.Equal(1, dal.AuthUser("E2"));
        }

        [Fact]
        public void CardsAndCardAuthentication()
        {
            // AuthCard finds a card only after InsertCard. InsertUserCardAuth below links C2
            // although InsertCard never added it.
            Assert.Equal(0, dal.AuthCard("C1"));
            dal.InsertCard("C1");
            Assert.Equal(1, dal.AuthCard("C1"));
            string group = AddGroup("Staff");
            AddUser("E1", "Ann", "Lee", group);
            AddUser("E2", "Bob", "Ray", group);
            dal.InsertUserCardAuth("C1", "E1");
            dal.InsertUserCardAuth("C2", "E2");
            // The one-argument form counts a user's links. The two-argument form returns matching
            // link rows, which are empty when the card is not that user's.
            Assert.Equal(1, dal.AuthUserCard("E1"));
            Only(dal.AuthUserCard("E1", "C1"));
            Assert.Empty(dal.AuthUserCard("E1", "C2").Tables[0].Rows);
            // Moves E2's link to C3.
            dal.UpdateUserCardAuth("C3", "E2");
            Only(dal.AuthUserCard("E2", "C3"));

            // Once both flags are set, the user appears in the authenticated search with
            // EntranceFlag 1 and is counted under the group name Staff.
            Assert.Equal(1, dal.UpdateUserAuthStatus("E1", "1"));
            Assert.Equal(1, dal.UpdateUserEnterStatus("E1", "C1", 1));
            DataRow ann = Only(dal.SearchAllAuthenticatedUsers("Ann", "FullName"));
            Assert.Equal("E1", ann["EmployeeID"]);
            Assert.Equal("1", ann["EntranceFlag"].ToString());
            Assert.Equal(1, dal.GetAuthenticatedUsersCount("Staff"));

            // Removing the link drops the user from the authenticated count, so that view needs a
            // card link.
            Assert.Equal(1, dal.DeleteUserCardAuth("E1"));
            Assert.Equal(0, dal.AuthUserCard("E1"));
            Assert.Equal(0, dal.GetAuthenticatedUsersCount("Staff"));
        }

        [Fact]
        public void SecurityLog()
        {
            dal.InsertSysLog("alice", 1, "signed in", "1");
            dal.InsertSysLog("bob", 2, "wrong password", "1");
            // A keyword with spaces around it still counts the one entry for that account.
            Assert.Equal(1, dal.GetSysLogCount(" bob "));
            // The search matches the entry's content text and returns its account and type.
            DataRow row = Only(dal.SearchAllSysLog("password", "LogDate"));
            Assert.Equal("bob", row["AdminAccount"]);
            Assert.Equal("2", row["Type"].ToString());
            // Returns a single row here although two entries exist.
            Only(dal.SelectCardreader_syslog());

            // Returns the number of entries removed (2) and empties the log.
            Assert.Equal(2, dal.DeleteSysLog());
            Assert.Empty(dal.SelectCardreader_syslog().Tables[0].Rows);
        }

        // The card-reader side writes AuthLog and EnterLog.
        private static void Log(string table, string userid, int status, string content)
        {
            // Values bind by position to the ? marks, so the array order must follow the column
            // list. The card is "C-" plus the user id, matching the cards AddUser gives.
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, "insert into " + table + " (EmployeeID,CardID,StatusFlag,LogDate,[Content]) values (?,?,?,?,?)", new OleDbParameter[] {
                new OleDbParameter("@EmployeeID", userid), new OleDbParameter("@CardID", "C-" + userid), new OleDbParameter("@StatusFlag", status),
                new OleDbParameter("@LogDate", "2026-12-13 09:00:00"), new OleDbParameter("@Content", content) });
        }

        [Fact]
        public void AccessLogs()
        {
            string group = AddGroup("Staff");
            AddUser("E1", "Ann", "Lee", group);
            AddUser("E2", "Bob", "Ray", group);
            Log("AuthLog", "E1", 1, "accepted");
            Log("AuthLog", "E2", 0, "rejected");
            Log("EnterLog", "E1", 1, "entered");

            // The rejected entry is found by its content. "Sales" appears only in the users'
            // department, yet it counts both auth entries.
            DataRow rejected = Only(dal.SearchAllAuthLog("rejected", "LogDate"));
            Assert.Equal("E2", rejected["EmployeeID"]);
            Assert.Equal(2, dal.GetAuthLogCount("Sales"));
            Only(dal.SelectAuthLog());
            DataRow entered = Only(dal.SearchAllEnterLog("Ann", "LogDate"));
            Assert.Equal("1", entered["EntranceFlag"].ToString());
            // The user with no entry-log row counts 0.
            Assert.Equal(0, dal.GetEnterLogCount("Bob"));
            Only(dal.SelectEnterLog());
            // The user log is found by card id and shows AuthFlag 1.
            DataRow userlog = Only(dal.SearchAllUserLog("C-E1", "FullName"));
            Assert.Equal("Ann Lee", userlog["FullName"]);
            Assert.Equal("1", userlog["AuthFlag"].ToString());
            Assert.Equal(1, dal.GetUserLogCount("Lee"));

            // DeleteAuthLog clears every entry and returns 2. DeleteEnterLog removes only the
            // given user's entries.
            Assert.Equal(2, dal.DeleteAuthLog());
            Assert.Equal(1, dal.DeleteEnterLog("E1"));
            Assert.Equal(0, dal.GetAuthLogCount("Sales"));
            Assert.Equal(0, dal.GetEnterLogCount("Ann"));
        }
    }
}
