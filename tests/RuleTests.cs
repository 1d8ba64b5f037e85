/*
 * Checks edge rules on a fresh database. An invalid id or sort expression makes the query throw
 * DbException and leaves the rows as they were. A keyword matches any part of a name, and an empty
 * keyword matches everything. A wrong password authenticates nothing and changes nothing.
 */
using System.Data.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules that the jobs rest on, where no job's test takes their path.
    /// </summary>
    public class RuleTests : FreshDatabase
    {
        [Fact]
        public void NonNumericIdMakesTheQueryFail()
        {
            string group = AddGroup("Staff");
            AddGroup("Guests");
            Assert.ThrowsAny<DbException>(() => dal.DeleteGroup(group + " or 1=1"));
            // Both groups remain, so the failed delete removed nothing.
            Assert.Equal(2, dal.SelectUsergroup().Tables[0].Rows.Count);
        }

        [Fact]
        public void BadSortExpressionMakesTheQueryFail()
        {
            AddGroup("Staff");
            Assert.ThrowsAny<DbException>(() => dal.SelectAllUsergroup("", "groupid; delete from usergroup"));
            // The group is still counted, so no part of the failed statement ran.
            Assert.Equal(1, dal.GetUserGroupCount("Staff"));
        }

        [Fact]
        public void KeywordMatchesAnyPartAndEmptyKeywordMatchesAll()
        {
            AddGroup("Staff");
            AddGroup("Guests");
            Assert.Equal(1, dal.GetUserGroupCount("uest"));
            Assert.Equal(2, dal.GetUserGroupCount(""));
        }

        [Fact]
        public void WrongPasswordAuthenticatesNothingAndChangesNothing()
        {
            dal.NewAdmin("alice", "right", 1);
            Assert.Equal(0, dal.AuthAdmin("alice", "wrong"));
            Assert.Equal(0, dal.AuthenticateAccount("alice", "wrong"));
            Assert.Equal(0, dal.UpdateAdminPwd("alice", "wrong", "new"));
            Assert.Equal(1, dal.AuthAdmin("alice", "right"));
            // FirstFlag is still 1, so the failed password change left the account untouched.
            Assert.Equal("1", dal.SelectAdminFlag("alice").Tables[0].Rows[0]["FirstFlag"].ToString());
        }
    }
}
