/*
 * Declares the database operations over administrators, user groups, users, cards, RADIUS profiles
 * and the security, authentication and entry logs. Queries return a DataSet whose first table
 * holds the rows. Checks and writes return an int, which the tests read either as a match (1
 * found, 0 not) or as rows affected. Callers in this program get an implementation from
 * DateAccess.CreateDataAccessFactory and work only against this interface.
 */
using System;
using System.Data;

namespace IDAL
{
    /// <summary>
    /// 数据访问层接口：由AccessDAL.Access实现，DALFactory.DateAccess创建
    /// </summary>
    public interface IDataAccess
    {
        DataSet SelectRadiusConfig(string profile);
        DataSet SelectAdmintypeflag(string account);
        void UpdateAdminDate(string account);
        DataSet SelectAdminFlag(string account);
        void UpdateAdminFlag(string account);
        /// <summary>
        /// Each call adds one to that account's failed-login count. UpdateAdminDate sets the count
        /// back to 0 and records LastLoginDate. UpdateAdminFlag sets ActiveFlag to 0 and clears the
        /// count.
        /// </summary>
        void UpdateAdminLoginCount(string account);
        DataSet SelectAdminLoginCount(string account);
        DataSet SelectAdmin(string id);
        /// <summary>
        /// keyword filters by name. sortExpression orders the rows, as in "groupname desc"; one
        /// that is not valid makes the query throw DbException.
        /// </summary>
        DataSet SelectAllUsergroup(string keyword, string sortExpression);
        DataSet SelectUsergroup();
        DataSet SelectGroupUsers(string groupid, string keyword, string sortExpression);
        /// <summary>
        /// Returns a DataSet rather than an int; the tests only check how many rows it holds.
        /// </summary>
        DataSet GetGroupUsersCount(string groupid, string keyword);
        int AddUserGroup(string groupname, string authtag);
        int UpdateUserGroup(string groupid, string authtag, string newgroupname);
        /// <summary>
        /// groupid must be numeric: a value with extra SQL text makes the call throw, and nothing
        /// is deleted.
        /// </summary>
        int DeleteGroup(string groupid);
        int SelectUsergroupName(string groupname);
        int SelectUsergroupauthtag(string authtag);
        int SelectUsergroupauthtag(string groupid, string authtag);
        DataSet SelectUsergoupID(string groupid);
        /// <summary>
        /// Counts groups whose name contains keyword anywhere. For example, "uest" matches one of
        /// Staff and Guests, and an empty keyword counts both.
        /// </summary>
        int GetUserGroupCount(string keyword);
        int GetUsersCount(string keyword);
        int GetSysLogCount(string keyword);
        int GetUserLogCount(string keyword);
        int GetEnterLogCount(string keyword);
        int GetAuthLogCount(string keyword);
        int GetAuthenticatedUsersCount(string keyword);
        int GetAdminCount();
        DataSet SelectAdminByAccount(string account);
        /// <summary>
        /// Returns 0 and changes nothing when oldPassword is wrong. On success it clears FirstFlag.
        /// </summary>
        int UpdateAdminPwd(string account, string oldPassword, string newPassword);
        /// <summary>
        /// Resets without the old password. Afterwards ResetFlag is 1 and ActiveFlag is 1.
        /// </summary>
        int UpdateAdminPwd(string account, string newpassword);
        /// <summary>
        /// Returns 1 when the account exists and the password matches, otherwise 0. The
        /// one-argument overload checks only that the account exists.
        /// </summary>
        int AuthAdmin(string account, string password);
        int AuthAdmin(string account);
        int AuthUser(string userid);
        int UpdateUserPwd(string userid,  string newPassword);
        int ActivateAdmin(string account, Int16 activeFlag);
        int UpdateRadiusConfig(string profile, string portnumber, string nassecurity);
        int AuthRadiusConfig(string profile);
        int InsertRadiusConfig(string profile, string portnumber, string nassecurity);
        DataSet AuthUserCard(string employeeid,string cardid);
        int AuthUserCard(string userid);
        int UpdateUserEnterStatus(string employeeid,string cardid,Int16 entranceflag);
        int UpdateUserAuthStatus(string employeeid, string authflag);
        int DeleteUser(string userid);
        int DeleteUserCardAuth(string userid);
        int DeleteEnterLog(string userid);
        DataSet SelectEnterLog();
        DataSet SelectAuthLog();
        int DeleteAuthLog();
        DataSet SelectCardreader_syslog();
        int DeleteSysLog();
        int DeleteAdmin(string account);
        DataSet SelectUser(string userid,string cardid);
        DataSet SearchAllUsers(string keyword,string sortExpression);
        DataSet SearchAllSysLog(string keyword, string sortExpression);
        DataSet SearchAllUserLog(string keyword, string sortExpression);
        DataSet SearchAllEnterLog(string keyword,string sortExpression);
        DataSet SearchAllAuthLog(string keyword,string sortExpression);
        DataSet SearchAllAuthenticatedUsers(string keyword,string sortExpression);
        DataSet SelectAllAdmin(string sortExpression);
        DataSet SelectAdminType(string account);
        void InsertSysLog(string account,Int16 type,string content,string viewtype);
        int UpdateAdmin(string oldAccount,string newAccount,Int16 type);
        int UpdateAdminType(string oldAccount,string type);
        void NewAdmin(string account,string password,Int16 type);
        int GetAdminID(string account);
        int AuthCard(string cardid);
        void InsertCard(string cardid);
        void UpdateUserCardAuth(string cardid, string userid);
        void InsertUserCardAuth(string cardid, string userid);
        /// <summary>
        /// With an empty olduserid, returns 1 when userid is already taken.
        /// </summary>
        int IsEmployeeExist(string olduserid, string userid);
        int AuthenticateAccount(string account, string password);
        /// <summary>
        /// Returns 1 when the row is added. groupid is the id read back from SelectAllUsergroup.
        /// </summary>
        int NewUser(string userid, string firstname, string lastname, string department, string password, string cardid, string ipaddress, string macaddress, string vlanassignment, string lastmodifieddate, string groupid,string tunneltype,string tunnelmediumtype,string tunnelprivateid,string userlevel,string ingressbandwidth,string egressbandwidth,string priority8021,string vlanname,string vlanid,string aclprofile,string aclrule);
        int EditUser(string olduserid, string userid, string firstname, string lastname, string department, string cardid, string ipaddress, string macaddress, string vlanassignment, string lastmodifieddate, string groupid,string tunneltype,string tunnelmediumtype,string tunnelprivateid,string userlevel,string ingressbandwidth,string egressbandwidth,string priority8021,string vlanname,string vlanid,string aclprofile,string aclrule);
    }
}
