/*
 * Builds SQL text for an OleDb database and runs it through AccessHelper. Each method returns the
 * DataSet, a count or the number of affected rows. User-supplied text goes into positional OleDb
 * parameters created by Param, and LIKE filters are wrapped by Like. Numbers and sort expressions
 * that must be pasted into the SQL text pass through SqlNumber or SqlSort, which return an empty
 * string for anything that does not fit. Many list methods come in pairs with a count method that
 * uses the same join and filter, so a pager's total matches the rows the search returns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Text.RegularExpressions;
using IDAL;
using DBUtility;//Please add references
namespace AccessDAL
{
	/// <summary>
	/// 数据访问类:Access
	/// </summary>
	public class Access:IDataAccess
	{

        #region  xuanze
        /// <summary>
        /// Holds only the statement text built by the most recent call; every method assigns it
        /// before use, so it carries nothing from one call to the next.
        /// </summary>
        private string sqlstr = "";

        /// <summary>
        /// Builds a parameter whose value is never null: a null argument is bound as an empty
        /// string, not DBNull, so a null lookup key compares against '' rather than matching NULL
        /// columns.
        /// </summary>
        private static OleDbParameter Param(string name, string value)
        {
            return new OleDbParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Wraps the keyword for a contains-style LIKE match, e.g. "ann" becomes "%ann%"; an empty
        /// or null keyword gives "%%", which matches every non-null value.
        /// </summary>
        private static string Like(string keyword)
        {
            return "%" + keyword + "%";
        }

        //只允许数字，否则返回空串
        private static string SqlNumber(string value)
        {
            // Parses with NumberStyles.Float and the invariant culture, so "12", "-3.5" and "1e3"
            // pass but "1,2" fails because thousands separators are not allowed; the original
            // string, not the parsed double, is returned on success.
            double number;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            // On failure the caller still pastes the result into its SQL text, leaving that spot
            // in the statement empty.
            return string.Empty;
        }

        //只允许列名、逗号、空格等排序表达式，否则返回空串
        private static string SqlSort(string sortExpression)
        {
            // Accepts only word characters, dots, square brackets, whitespace and commas, so
            // "LogDate DESC, [Type]" passes while anything with a quote, semicolon or parenthesis
            // returns empty; null and "" also return empty.
            if (sortExpression != null && Regex.IsMatch(sortExpression, @"^[\w\.\[\]\s,]+$"))
            {
                return sortExpression;
            }
            return string.Empty;
        }

        #region  Radius 
        /// <summary>
        /// 功能：根据配置名称得到服务器端口号和加密方式
        /// </summary>
        /// <returns> DataSet</returns>
        public DataSet SelectRadiusConfig(string profile)
        {
            // OleDb binds parameters by position in the order of the '?' marks, not by the names
            // given to Param; the names here only label them.
            sqlstr = "select * from RadiusConfig where ProfileName=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@ProfileName", profile) });
            return ds;
        }
        #endregion

        #region 管理员

        //由电子标签账号获得电子标签账号的类型与激活状态
        /// <summary>
        /// 功能：通过账号获得管理员类型与激活状态
        /// </summary>
        /// <returns> DataSet</returns>
		public DataSet SelectAdmintypeflag(string account)
		{
            // Returns an empty table when the account does not exist, so callers must check the
            // row count before reading Type or ActiveFlag.
            sqlstr = "select Type,ActiveFlag from cardreader_admin where Account=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
		}
        /// <summary>
        /// 功能：更新管理员最后登录日期
        /// </summary>
        public void UpdateAdminDate(string account)
        {
            // Stamps the login time as DateTime.Now in the current culture's default string
            // format, quoted as a text literal, and clears the failed-login counter in the same
            // statement.
            sqlstr = "update cardreader_admin set LastLoginDate='" + System.DateTime.Now.ToString() + "',FailedLoginCount=0 where Account=?";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
        }
        /// <summary>
        /// 功能 :根据登录账户，查询首次登录标志和密码重置标志
        /// </summary>
        public DataSet SelectAdminFlag(string account)
        {
            // Reads both flags in one row; UpdateAdminPwd with an old password clears them, while
            // the reset overload sets ResetFlag to 1.
            sqlstr = "select FirstFlag,ResetFlag from cardreader_admin where Account=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
        }

        /// <summary>
        /// 功能：更新管理员的activeflag 为0：已停用 ，failedlogincount 为 0
        /// </summary>
		public void UpdateAdminFlag(string account)
		{
            // Deactivates the account and zeroes its failure counter together, so a later
            // reactivation through ActivateAdmin starts from a clean count.
            sqlstr = "update cardreader_admin set ActiveFlag=0, FailedLoginCount=0 where Account=?";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
		}
        /// <summary>
        /// 功能：更新管理员失败登录次数，失败登录次数加1
        /// </summary>
		public void UpdateAdminLoginCount(string account)
		{
            // Increments in the database rather than reading and writing back, so the new value is
            // computed from whatever is stored when the statement runs.
            sqlstr = "update cardreader_admin set FailedLoginCount=FailedLoginCount+1 where Account=?";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
		}

        /// <summary>
        /// 功能：根据管理员账户得到，管理员失败登录次数
        /// </summary>
        /// <returns>DataSet失败登录次数</returns>
        public DataSet SelectAdminLoginCount(string account)
		{
            // Returns the counter that UpdateAdminLoginCount raises and UpdateAdminDate,
            // UpdateAdminFlag, ActivateAdmin and the reset overload of UpdateAdminPwd set to 0.
            sqlstr = "select FailedLoginCount from cardreader_admin where Account=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
		}
        /// <summary>
        /// 功能：根据ID得到管理员账户
        /// </summary>
        /// <returns>管理员DataSet</returns>
        public DataSet SelectAdmin(string id)
        {
            // The ID is pasted into the text after SqlNumber, so a non-numeric id leaves nothing
            // after "ID=".
            sqlstr = "SELECT * from cardreader_admin where ID=" + SqlNumber(id) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return ds;
        }


        #endregion

        #region 用户组

        /// <summary>
        /// 按关键字查询用户组基本信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectAllUsergroup(string keyword, string sortExpression)
        {
            // Rows with grouptype 0 are left out; the filter matches GetUserGroupCount so a
            // pager's total equals this result's row count. Order comes from SqlSort.
            sqlstr = "SELECT * from usergroup where grouptype <>0 and (groupname like ?) order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@GroupName", Like(keyword)) });
            return ds;
        }
        /// <summary>
        /// 查询用户组所有信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectUsergroup()
        {
            // Returns every group including grouptype 0, unlike the keyword search above.
            sqlstr = "SELECT * from usergroup";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return ds;
        }


        /// <summary>
        /// 根据组名查询组内用户
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectGroupUsers(string groupid, string keyword, string sortExpression)
        {
            // The join keeps only users whose Groupid has a usergroup row; the single keyword is
            // bound five times because each '?' needs its own positional parameter, in the same
            // order as the OR list.
            sqlstr = "SELECT a.ID,a.EmployeeID,a.FullName,a.Department,a.CardID,a.LastModifiedDate,b.Groupid,b.GroupName from [CardReader_User] as a,[usergroup] as b where a.[Groupid]=b.[groupid] and a.[groupid]=" + SqlNumber(groupid) + " and (a.FullName like ? or a.CardID like ? or a.EmployeeID like ? or b.GroupName like ? or a.Department like ?) order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@CardID", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@GroupName", Like(keyword)), Param("@Department", Like(keyword)) });
            return ds;
        }

        /// <summary>
        /// 根据组名查询组内用户数
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetGroupUsersCount(string groupid, string keyword)
        {
            // Uses the same join and filter as SelectGroupUsers but returns the full rows, so the
            // caller takes the count from the table's row count.
            sqlstr = "select * from [CardReader_User] as a,[usergroup] as b where a.[Groupid]=b.[groupid] and a.[groupid]=" + SqlNumber(groupid) + " and (a.FullName like ? or a.CardID like ? or a.EmployeeID like ? or b.GroupName like ? or a.Department like ?)";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@CardID", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@GroupName", Like(keyword)), Param("@Department", Like(keyword)) });
            return ds;
        }

        /// <summary>
        /// 增加用户组
        /// </summary>
        /// <returns>影响行数</returns>
        public int AddUserGroup(string groupname, string authtag)
        {
            //grouptype:0:(lowestuserlevel:(the user with lowest level)) 1:(normaluser:(the user with high level))
            sqlstr = "insert into usergroup(grouptype,groupname,authtag) values(1,?,?)";

            // New groups always get grouptype 1, so they appear in SelectAllUsergroup and
            // GetUserGroupCount; the return value is the number of inserted rows.
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@GroupName", groupname), Param("@AuthTag", authtag) });
            return ds;
        }

        /// <summary>
        /// 修改用户组
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdateUserGroup(string groupid, string authtag, string newgroupname)
        {
            // The new name and tag are positional parameters bound in SET order, while groupid is
            // pasted in after SqlNumber; returns 0 when no group has that id.
            sqlstr = "update usergroup set groupname=?,authtag=? where groupid=" + SqlNumber(groupid) + "";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@GroupName", newgroupname), Param("@AuthTag", authtag) });
            return ds;
        }

        /// <summary>
        /// 删除用户组
        /// </summary>
        /// <returns>影响行数</returns>
        public int DeleteGroup(string groupid)
        {
            // Deletes only the usergroup row; CardReader_User rows that still carry this Groupid
            // are not touched here.
            sqlstr = "delete from usergroup where [groupid]=" + SqlNumber(groupid) + "";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr);
            return ds;
        }

        /// <summary>
        /// count(*) always yields exactly one row, so Rows[0][0] is safe; a result above 0 means
        /// the name is already taken.
        /// </summary>
        public int SelectUsergroupName(string groupname)
        {
            sqlstr = "SELECT count(*) from usergroup where groupname=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@GroupName", groupname) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }
        /// <summary>
        /// Counts groups using the tag across the whole table.
        /// </summary>
        public int SelectUsergroupauthtag(string authtag)
        {
            sqlstr = "SELECT count(*) from usergroup where authtag=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@AuthTag", authtag) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }
        /// <summary>
        /// Counts rows that have both this groupid and this tag, so the result is 0 or the number
        /// of such rows for that one group.
        /// </summary>
        public int SelectUsergroupauthtag(string groupid, string authtag)
        {
            sqlstr = "SELECT count(*) from usergroup where groupid=" + SqlNumber(groupid) + " and authtag=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@AuthTag", authtag) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }
        /// <summary>
        /// Returns an empty table when no group has the id.
        /// </summary>
        public DataSet SelectUsergoupID(string groupid)
        {
            sqlstr = "SELECT groupname,authtag from usergroup where groupid=" + SqlNumber(groupid) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return ds;
        }

        #endregion
        #region 分页

        /// <summary>
        /// 得到用户组总数(除管理组外)
        /// </summary>
        /// <returns>int</returns>
        public int GetUserGroupCount(string keyword)
        {
            // count(*) yields one row even when nothing matches, giving 0; the WHERE is identical
            // to SelectAllUsergroup.
            sqlstr = "SELECT count(*) from usergroup where grouptype <>0 and (groupname like ?)";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@GroupName", Like(keyword)) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 得到用户总数
        /// </summary>
        /// <returns>int</returns>
        public int GetUsersCount(string keyword)
        {
            // Inner joins over three tables, so a card record counts only when its employee exists
            // and that employee's Groupid exists; this mirrors SearchAllUsers.
            sqlstr = "SELECT count(*) from UserCardAuth as a,CardReader_User as b,[usergroup] as c where a.EmployeeID = b.EmployeeID and b.[Groupid]=c.[groupid] and (b.FullName like ? or a.CardID like ? or a.EmployeeID like ? or c.GroupName like ?)";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@CardID", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@GroupName", Like(keyword)) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 得到系统日志总数
        /// </summary>
        /// <returns>int</returns>
        public int GetSysLogCount(string keyword)
        {
            // Trims the keyword before wrapping, unlike most searches here; a null keyword throws
            // NullReferenceException at Trim before any query runs.
            sqlstr = "SELECT count(*) from cardreader_syslog where Type like ? or Content like ? or AdminAccount like ?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Type", Like(keyword.Trim())), Param("@Content", Like(keyword.Trim())), Param("@AdminAccount", Like(keyword.Trim())) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 得到用户日志总数
        /// </summary>
        /// <returns>int</returns>
        public int GetUserLogCount(string keyword)
        {
            // Counts the same joined rows SearchAllUserLog returns; each auth entry pairs with
            // each enter entry for the same employee, so 2 AuthLog and 3 EnterLog rows yield 6.
            sqlstr = "select count(*) from (select a.FullName,a.EmployeeID,a.Department,b.CardID,a.IPAddress,a.MACAddress,a.VLANAssignment,b.StatusFlag as AuthFlag,b.LogDate as AuthDate,c.StatusFlag as EntranceFlag,c.LogDate as EnterDate,b.LogDate,b.[Content] from [CardReader_User] as a, [AuthLog] as b,[EnterLog] as c where a.EmployeeID=b.EmployeeID and a.EmployeeID=c.EmployeeID and b.EmployeeID=c.EmployeeID and (FullName like ? or  a.EmployeeID like ? or  b.CardID like ?)) as userlog";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@CardID", Like(keyword)) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }


        /// <summary>
        /// 得到准入日志总数
        /// </summary>
        /// <returns></returns>
        public int GetEnterLogCount(string keyword)
        {
            // Wraps the SearchAllEnterLog select as a subquery so the count covers exactly its
            // rows.
            sqlstr = "select Count(*) from (select a.FullName,a.EmployeeID,b.CardID,b.StatusFlag as EntranceFlag,b.LogDate as EnterDate,b.LogDate,b.[Content] from [CardReader_User] as a, [EnterLog] as b where a.EmployeeID=b.EmployeeID and (FullName like ? or a.EmployeeID like ? or b.CardID like ?))as userlog ";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@CardID", Like(keyword)) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 得到认证日志总数
        /// </summary>
        /// <returns>int</returns>
        public int GetAuthLogCount(string keyword)
        {
            // Same join and five-way filter as SearchAllAuthLog, with the keyword bound once per
            // '?'.
            sqlstr = "select Count(*) from (select a.FullName,a.EmployeeID,a.Department,b.CardID,a.LastModifiedDate,b.StatusFlag as AuthFlag,b.LogDate as AuthDate,b.LogDate,b.[Content] from [CardReader_User] as a, [AuthLog] as b where a.EmployeeID=b.EmployeeID and (FullName like ? or  a.EmployeeID like ? or  b.CardID like ? or a.Department like ? or b.[Content] like ?))as userlog";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@CardID", Like(keyword)), Param("@Department", Like(keyword)), Param("@Content", Like(keyword)) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 得到认证用户总数
        /// </summary>
        /// <returns>int</returns>
        public int GetAuthenticatedUsersCount(string keyword)
        {

            // Adds AuthFlag = 1 to the GetUsersCount join, mirroring SearchAllAuthenticatedUsers.
            sqlstr = "SELECT count(*) from UserCardAuth as a, CardReader_User as b,[usergroup] as c where a.EmployeeID = b.EmployeeID and b.[Groupid]=c.[groupid] and a.AuthFlag = 1 and (b.FullName like ? or a.CardID like ? or a.EmployeeID like ? or c.GroupName like ?) ";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@CardID", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@GroupName", Like(keyword)) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());

        }

        /// <summary>
        /// 得到管理员数
        /// </summary>
        /// <returns>int</returns>
        public int GetAdminCount()
        {
            // Counts only Type 1 accounts, the same set SelectAllAdmin lists.
            sqlstr = "SELECT count(*) from cardreader_admin where [Type]=1";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }
        #endregion
        #region 查询

        /// <summary>
        /// 查询管理员账户和类型
        /// </summary>
        public DataSet SelectAdminByAccount(string account)
        {
            // Returns all columns of the matching account, or an empty table if none.
            sqlstr = "SELECT * from cardreader_admin where Account=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
        }

        //根据账号和密码修改密码
        public int UpdateAdminPwd(string account, string oldPassword, string newPassword)
        {
            // Matches on account and old password together, so a wrong old password updates 0
            // rows; success also clears FirstFlag and ResetFlag. Parameters follow the '?' order:
            // new password, account, old password.
            sqlstr = "update cardreader_admin set [Password]=?,[FirstFlag] = 0,[ResetFlag] = 0,[LastModifiedDate]='" + System.DateTime.Now.ToString() + "' where [Account]=? and [Password]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@NewPassword", newPassword), Param("@Account", account), Param("@OldPassword", oldPassword) });
            return ds;
        }
        /// <summary>
        /// 功能 :重置账户密码
        /// </summary>
        public int UpdateAdminPwd(string account, string newpassword)
        {
            // Reset path: sets the new password, raises ResetFlag, zeroes failures and reactivates
            // the account without checking the old password.
            sqlstr = "update cardreader_admin set [Password]=?,[LastModifiedDate]='" + System.DateTime.Now.ToString() + "',[ResetFlag]=1,[FailedLoginCount]=0,[ActiveFlag]=1 where [Account]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Password", newpassword), Param("@Account", account) });
            return ds;
        }

        /// <summary>
        /// 功能 ：根据登录账号和密码认证
        /// </summary>
        //验证账户和密码是否存在
        public int AuthAdmin(string account, string password)
        {
            // Returns the number of rows that match both values, 0 when either is wrong.
            sqlstr = "select * from cardreader_admin where [Account]=? and [Password] =?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account), Param("@Password", password) });
            return ds.Tables[0].Rows.Count; //返回记录数量
        }
        //验证账户是否存在
        public int AuthAdmin(string account)
        {
            // Returns how many rows carry the account, 0 when absent.
            sqlstr = "select * from cardreader_admin where [Account]=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds.Tables[0].Rows.Count; //返回记录数量
        }

		/// <summary>
		/// 功能：根据用户工号查询此用户
		/// </summary>
		//验证UserID是否存在
		public int AuthUser(string userid)
		{
            // top 1 caps the result, so the return is 0 or 1 no matter how many rows share the
            // EmployeeID.
            sqlstr = "select top 1 * from CardReader_User where EmployeeID=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid) });
			return ds.Tables[0].Rows.Count; //返回记录数量

		}

		//根据账号修改密码
		public int UpdateUserPwd(string userid,  string newPassword)
		{
            // Updates every row with this EmployeeID and returns how many changed.
            sqlstr = "update CardReader_User set Password=?, LastModifiedDate='" + System.DateTime.Now.ToString() + "' where EmployeeID=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Password", newPassword), Param("@EmployeeID", userid) });
            return ds;
		}
		
        /// <summary>
        /// 功能：更新账户是否激活
        ///activeFlag = 0 停用
        ///activeFlag = 1 激活
        /// </summary>
        /// <param name="account"></param>
        /// <param name="activeFlag"></param>
        /// <returns></returns>
        public int ActivateAdmin(string account, Int16 activeFlag)
        {
            // The Int16 flag is written inside quotes as a text literal; failures are zeroed in
            // the same statement.
            sqlstr = "update cardreader_admin set [ActiveFlag]='" + activeFlag + "',[FailedLoginCount]=0,[LastModifiedDate]='" + System.DateTime.Now.ToString() + "' where [Account]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
        }

        /// <summary>
        /// 功能：更新Radius配置
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdateRadiusConfig(string profile, string portnumber, string nassecurity)
        {
            // Parameter order must follow the statement: port, secret, then profile name in the
            // WHERE.
            sqlstr = "update RadiusConfig set PortNumber=?,NASSecurity = ? where ProfileName=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@PortNumber", portnumber), Param("@NASSecurity", nassecurity), Param("@ProfileName", profile) });
            return ds;
        }

        
        /// <summary>
        /// 功能：根据配置名称得到此配置是否存在
        /// 参数：配置名称
        /// </summary>
        //验证配置名称是否存在
        public int AuthRadiusConfig(string profile)
        {
            // Returns how many RadiusConfig rows share the profile name.
            sqlstr = "select * from RadiusConfig where ProfileName=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@ProfileName", profile) });
            return ds.Tables[0].Rows.Count;
        }

        
        /// <summary>
        /// 功能：插入配置
        /// </summary>
        /// <returns>影响行数</returns>
        public int InsertRadiusConfig(string profile, string portnumber, string nassecurity)
        {
            // Bound in column order; the method inserts without checking for an existing profile,
            // which AuthRadiusConfig can do first.
            sqlstr = " insert into RadiusConfig (ProfileName,PortNumber,NASSecurity) values (?, ?, ?)";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@ProfileName", profile), Param("@PortNumber", portnumber), Param("@NASSecurity", nassecurity) });
            return ds;
        }

        #region 认证用户卡(AuthUserCard Module)

		/// <summary>
		/// 功能：根据用户编号和卡编号得到用户编号和卡编号。
		/// 参数1：工号，参数2：卡ID
		/// </summary>
		//验证UserID和CardID是否存在
		public DataSet AuthUserCard(string employeeid,string cardid)
		{
            // Returns at most one row for the exact employee-and-card pair; an empty table means
            // no such pairing.
            sqlstr = "select top 1 * from UserCardAuth where EmployeeID=? and CardID=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", employeeid), Param("@CardID", cardid) });
			return ds; 

		}
		//验证UserID是否存在
		public int AuthUserCard(string userid)
		{
            // 0 or 1 because of top 1.
            sqlstr = "select top 1 * from UserCardAuth where EmployeeID=?";
			DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString,sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid) });
            return ds.Tables[0].Rows.Count; //返回记录数量
		}

        /// <summary>
        /// 功能：更新准入状态
        /// 参数：用户工号，卡ID，最新状态
        /// </summary>
		public int UpdateUserEnterStatus(string employeeid,string cardid,Int16 entranceflag)
		{
            // The entrance flag is quoted as text while the employee and card are bound
            // positionally; both must match for a row to change.
            sqlstr = "Update UserCardAuth set EntranceFlag='" + entranceflag + "',LastModifiedDate='" + System.DateTime.Now.ToString() + "' where  EmployeeID=? and CardID=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", employeeid), Param("@CardID", cardid) });
			return ds;

		}
		//更新认证状态
        public int UpdateUserAuthStatus(string employeeid, string authflag)
		{
            // authflag goes through SqlNumber; every UserCardAuth row for the employee is updated
            // regardless of card.
            sqlstr = "Update UserCardAuth set AuthFlag=" + SqlNumber(authflag) + ",LastModifiedDate='" + System.DateTime.Now.ToString() + "' where  EmployeeID=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", employeeid) });
			return ds;

		}
        #region 删除用户,新建用户，修改用户
        /// <summary>
        /// 功能：删除用户
		/// 参数：用户工号
        /// </summary>
        public int DeleteUser(string userid)
        {
            // Removes the user row only; its UserCardAuth rows need DeleteUserCardAuth.
            sqlstr = "delete from CardReader_User where [EmployeeID]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid) });
            return ds;
        }

        /// <summary>
        /// 功能：删除用户卡认证记录
		/// 参数：用户工号
        /// </summary>
        public int DeleteUserCardAuth(string userid)
        {
            // Deletes every card binding for the employee.
            sqlstr = "delete from [UserCardAuth] where [EmployeeID]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid) });
            return ds;
        }

        /// <summary>
        /// 功能：删除EnterLog准入日志
        /// </summary>
		public int DeleteEnterLog(string userid)
		{
            // The statement has no WHERE and binds no parameters, so it clears the whole EnterLog
            // table.
            sqlstr = " delete from EnterLog";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr);
			return ds;

		}
        /// <summary>
        /// top 1 makes this a cheap check for whether the table holds any row.
        /// </summary>
        public DataSet SelectEnterLog()
        {
            sqlstr = "select top 1 * from EnterLog";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return ds;
        }
        /// <summary>
        /// Same single-row probe for AuthLog.
        /// </summary>
        public DataSet SelectAuthLog()
        {
            sqlstr = "select top 1 * from AuthLog";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return ds;
        }

        /// <summary>
        /// Clears all AuthLog rows and returns how many were removed.
        /// </summary>
        public int DeleteAuthLog()
        {
            sqlstr = " delete from AuthLog";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr);
            return ds;
        }

        /// <summary>
        /// Single-row probe for the system log table.
        /// </summary>
        public DataSet SelectCardreader_syslog()	
        {
            sqlstr = "select top 1 * from cardreader_syslog";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
            return ds;
        }
         /// <summary>
        /// 功能：日志清除
        /// </summary>
		public int DeleteSysLog()
		{
            // Clears every system log row.
            sqlstr = " delete from cardreader_syslog";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr);
			return ds;

		}
        /// <summary>
        /// 功能：删除电子标签账户
		/// 参数：登录账户
        /// </summary>
        public int DeleteAdmin(string account)
        {
            // Deletes by account with no Type filter, so any matching row goes.
            sqlstr = " delete from cardreader_admin where Account=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
        }

        #endregion
        #endregion

        /// <summary>
        /// 功能：根据用户工号和卡ID查询用户
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="cardid"></param>
        /// <returns>用户信息</returns>
		public DataSet SelectUser(string userid,string cardid)
		{
            // Although written as a left join, the WHERE tests a's columns, so only users with a
            // matching UserCardAuth row for both values come back.
            sqlstr = "SELECT b.FirstName,b.LastName,b.Department,b.IPAddress,b.MACAddress,b.VLANAssignment,b.TunnelType,b.TunnelMediumType,b.TunnelPrivateID,b.UserLevel,b.IngressBandWidth,b.EgressBandWidth,b.Priority8021,b.VLANname,b.VLANid,b.ACLprofile,b.ACLrule,a.EmployeeID,a.CardID,a.AuthFlag,a.LastAuthDate,a.EntranceFlag,a.LastModifiedDate from CardReader_User as b left join UserCardAuth as a on a.EmployeeID = b.EmployeeID where a.EmployeeID=? and a.CardID = ?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid), Param("@CardID", cardid) });
			return ds;

		}

		//查询所有用户
        /// <summary>
        /// 功能:查询所有用户
        /// </summary>
        /// <returns>所有用户信息</returns>
		public DataSet SearchAllUsers(string keyword,string sortExpression)
		{
            // Each card binding joined to its user and group makes one row; this is the list
            // GetUsersCount counts.
            sqlstr = "SELECT b.ID, b.FullName,a.EmployeeID,a.CardID,a.AuthFlag,a.LastAuthDate,a.EntranceFlag,a.LastModifiedDate,b.Groupid,c.GroupName,b.Department from UserCardAuth as a, CardReader_User as b,[usergroup] as c where a.EmployeeID = b.EmployeeID and b.[Groupid]=c.[groupid] and (b.FullName like ? or a.CardID like ? or a.EmployeeID like ? or c.GroupName like ?) order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@CardID", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@GroupName", Like(keyword)) });
			return ds;
		}
        /// <summary>
        /// 查询所有系统日志
        /// </summary>
        /// <returns>所有系统日志信息</returns>
        public DataSet SearchAllSysLog(string keyword, string sortExpression)
        {
            // Keyword is trimmed before wrapping, so a null keyword throws here as in
            // GetSysLogCount.
            sqlstr = "SELECT [AdminAccount],[Type],[Content],[LogDate] from [cardreader_syslog] where [Type] like ? or [Content] like ? or [AdminAccount] like ? order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Type", Like(keyword.Trim())), Param("@Content", Like(keyword.Trim())), Param("@AdminAccount", Like(keyword.Trim())) });
            return ds;
        }

        /// <summary>
        /// 查询所有用户日志
        /// </summary>
		/// <returns>所有用户日志信息</returns>
		public DataSet SearchAllUserLog(string keyword, string sortExpression)
		{
            // The keyword is bound three times in the order of the OR terms; unqualified FullName
            // resolves to CardReader_User, the only table with that column.
            sqlstr = "select a.FullName,a.EmployeeID,a.Department,b.CardID,a.IPAddress,a.MACAddress,a.VLANAssignment,b.StatusFlag as AuthFlag,b.LogDate as AuthDate,c.StatusFlag as EntranceFlag,c.LogDate as EnterDate,b.LogDate,b.[Content] from [CardReader_User] as a, [AuthLog] as b,[EnterLog] as c where a.EmployeeID=b.EmployeeID and a.EmployeeID=c.EmployeeID and b.EmployeeID=c.EmployeeID and (FullName like ? or  a.EmployeeID like ? or  b.CardID like ?) Order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@CardID", Like(keyword)) });
			return ds;
		}	


		/// <summary>
		/// 功能：查询所有用户准入日志
		/// 返回所有用户准入日志列表
		/// </summary>
		public DataSet SearchAllEnterLog(string keyword,string sortExpression)
		{
           // One row per EnterLog entry whose employee exists in CardReader_User.
           sqlstr = "select a.FullName,a.EmployeeID,b.CardID,b.StatusFlag as EntranceFlag,b.LogDate as EnterDate,b.LogDate,b.[Content] from [CardReader_User] as a, [EnterLog] as b where a.EmployeeID=b.EmployeeID and (FullName like ? or  a.EmployeeID like ? or  b.CardID like ?) Order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@CardID", Like(keyword)) });
			return ds;
		}

		/// <summary>
		/// 功能：查询所有用户认证日志
		/// 返回所有用户认证日志列表
		/// </summary>
		public DataSet SearchAllAuthLog(string keyword,string sortExpression)
		{
            // Searches five columns with one keyword; the count partner is GetAuthLogCount.
            sqlstr = "select a.FullName,a.EmployeeID,a.Department,b.CardID,a.LastModifiedDate,b.StatusFlag,b.LogDate,b.[Content] from [CardReader_User] as a, [AuthLog] as b where a.EmployeeID=b.EmployeeID and (FullName like ? or  a.EmployeeID like ? or  b.CardID like ? or a.Department like ? or b.[Content] like ?) Order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@CardID", Like(keyword)), Param("@Department", Like(keyword)), Param("@Content", Like(keyword)) });
		return ds;

		}

		/// <summary>
		/// 功能：查询所有已认证用户
		/// 返回所有已认证用户列表
		/// </summary>
		public DataSet SearchAllAuthenticatedUsers(string keyword,string sortExpression)
		{
            // AuthFlag = 1 limits the list to authenticated card bindings.
            sqlstr = "SELECT b.FullName,a.EmployeeID,a.CardID,a.AuthFlag,a.LastAuthDate,a.EntranceFlag,a.LastModifiedDate,b.Groupid,c.GroupName from [UserCardAuth] as a, [CardReader_User] as b,[usergroup] as c where a.[EmployeeID] = b.[EmployeeID] and b.[Groupid]=c.[groupid] and a.[AuthFlag] = 1 and (b.FullName like ? or a.CardID like ? or a.EmployeeID like ? or c.GroupName like ?) order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@FullName", Like(keyword)), Param("@CardID", Like(keyword)), Param("@EmployeeID", Like(keyword)), Param("@GroupName", Like(keyword)) });
		return ds;
		}

		/// <summary>
		/// 功能：查询所有电子标签账户
		/// 返回电子标签账户列表
		/// </summary>
		public DataSet SelectAllAdmin(string sortExpression)
		{
            // Lists only Type 1 accounts; no keyword filter and no parameters.
            sqlstr = "SELECT * from cardreader_admin where [Type]=1 order by " + SqlSort(sortExpression) + "";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr);
		return ds;
		}

        /// <summary>
		/// 功能：查询管理员账户类型
		/// 返回管理员账户类型列表
		/// </summary>
		public DataSet SelectAdminType(string account)
		{
            // Maps Type 0 to 1 and Type 1 to 0 in a single unnamed column.
            sqlstr = "select iif(Type=0,1,iif(Type=1,0)) from cardreader_admin where Account=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return ds;
		}

		/// <summary>
		/// 功能：录入日志信息，供安全日志查询
		/// 参数 ：账户，日志类型，内容，查看日志类型
		/// </summary>
		//插入安全日志
		public void InsertSysLog(string account,Int16 type,string content,string viewtype)
		{
            // type is an Int16 so its text is a plain number; viewtype passes SqlNumber; the two
            // text values are bound in order account, content.
            sqlstr = "insert into cardreader_syslog ([AdminAccount],[Type],[Content],[LogDate],[ViewType]) values (?," + type.ToString() + ",?,'" + System.DateTime.Now.ToString() + "'," + SqlNumber(viewtype) + ")";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@AdminAccount", account), Param("@Content", content) });
		}

		/// <summary>
		/// 功能：更新电子标签账户
		/// 参数：老账户，新账户，电子账户类型
		/// </summary>
		//编辑管理员
		public int UpdateAdmin(string oldAccount,string newAccount,Int16 type)
		{
            // The new account is bound first for SET and the old one second for WHERE; type is
            // pasted as an Int16.
            sqlstr = "update cardreader_admin set [Account]=?, [Type] = " + type + ", [LastModifiedDate]='" + System.DateTime.Now.ToString() + "' where [Account]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@NewAccount", newAccount), Param("@OldAccount", oldAccount) });
			return ds;
		}

		/// <summary>
		/// 功能：更新电子标签账户类型
		/// 参数：老账户，账户类型
		/// </summary>
		//编辑管理员
		public int UpdateAdminType(string oldAccount,string type)
		{
            // The type string passes SqlNumber; the account binds the WHERE.
            sqlstr = "update cardreader_admin set [Type] = " + SqlNumber(type) + ", [LastModifiedDate]='" + System.DateTime.Now.ToString() + "' where [Account]=?";
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", oldAccount) });
			return ds;
		}


		/// <summary>
		/// 功能：创建新账户
		/// 参数：账户，密码，类型
		/// </summary>
		//创建管理员
		public void NewAdmin(string account,string password,Int16 type)
		{
            // Only account, password, type and date are written; other columns get their database
            // defaults.
            sqlstr = "insert into cardreader_admin ([Account],[Password],[Type],[LastModifiedDate]) values(?,?," + type.ToString() + ",'" + System.DateTime.Now.ToString() + "')";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account), Param("@Password", password) });
		}
        /// <summary>
		/// 功能：取得账户的ID
		/// </summary>
        public int GetAdminID(string account)
        {
            // Throws when no account matches, because Rows[0] does not exist; with duplicates the
            // first row's ID is returned.
            sqlstr = "select ID from cardreader_admin where [Account]=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

		//卡操作说明
		//1) 查询表Card中是否存在CardID字段；不存在则执行2)，存在则显示“Card已存在”
		//2) 插入更新表Card的CardID和LastModifiedDate字段
        //3) 卡注册：插入值UserCardAuth的CardID列，EmployeeID列
		//卡操作

        /// <summary>
        /// 功能：认证卡是否存在
        /// 参数：卡ID
        /// </summary>
        public int AuthCard(string cardid)
        {
            // Returns how many Card rows hold the card, 0 when it is new.
            sqlstr = "select count(*) from Card where CardID=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@CardID", cardid) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 功能：录入卡ID
        /// 参数：卡ID
        /// </summary>
        public void InsertCard(string cardid)
        {
            // Adds the card with the current time; AuthCard can be used beforehand to avoid a
            // second row.
            sqlstr = "insert into Card (CardID,LastModifiedDate) values(?,'" + System.DateTime.Now.ToString() + "')";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@CardID", cardid) });
        }

        /// <summary>
        /// 功能：更新员工的卡ID
        /// </summary>
        public void UpdateUserCardAuth(string cardid, string userid)
        {
            // Rebinds every UserCardAuth row of the employee to the given card.
            sqlstr = "update UserCardAuth set CardID=? where EmployeeID=?";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@CardID", cardid), Param("@EmployeeID", userid) });
        }


        /// <summary>
        /// 功能：插入卡ID和员工ID
        /// </summary>
        public void InsertUserCardAuth(string cardid, string userid)
        {
            // Parameters are bound in column order, employee then card, the reverse of the
            // method's argument order.
            sqlstr = "insert into UserCardAuth (EmployeeID,CardID) values (?,?)";
            AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid), Param("@CardID", cardid) });
        }

        /// <summary>
        /// 验证工号是否存在，返回该工号的记录数
        /// </summary>
        /// <returns></returns>
        public int IsEmployeeExist(string olduserid, string userid)
        {
            // Only userid is queried; the count is how many users already carry that EmployeeID.
            sqlstr = "select count(*) from CardReader_User where EmployeeID=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@EmployeeID", userid) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 功能：根据账户和密码认证管理员
        /// 返回记录条数
        /// </summary>
        public int AuthenticateAccount(string account, string password)
        {
            // Returns a count rather than rows, so 0 means no account with that password.
            sqlstr = "select count(*) from cardreader_admin where [Account]=? and [Password]=?";
            DataSet ds = AccessHelper.ExecuteDataSet(AccessHelper.SqlString, sqlstr, new OleDbParameter[] { Param("@Account", account), Param("@Password", password) });
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        //创建用户
        /// <summary>
        /// 功能：插入用户信息
        /// 插入新的用户记录，并加入用户所在组的属性
        /// </summary>
        public int NewUser(string userid, string firstname, string lastname, string department, string password, string cardid, string ipaddress, string macaddress, string vlanassignment, string lastmodifieddate, string groupid,string tunneltype,string tunnelmediumtype,string tunnelprivateid,string userlevel,string ingressbandwidth,string egressbandwidth,string priority8021,string vlanname,string vlanid,string aclprofile,string aclrule)
        {
            // Builds the display name with one space, e.g. "Ann" and "Lee" give "Ann Lee".
            string fullname = firstname + " " + lastname;
		
            // Eleven text values are bound first, numeric fields are pasted through SqlNumber,
            // then five more text values follow; 16 '?' marks in all.
            sqlstr = "insert into CardReader_User(EmployeeID, FirstName, LastName, Department, [Password], CardID, IPAddress,MACAddress, VLANAssignment, LastModifiedDate, FullName,Groupid , TunnelType, TunnelMediumType, TunnelPrivateID, UserLevel, IngressBandWidth, EgressBandWidth, Priority8021, VLANname, VLANid,ACLprofile, ACLrule) values(?,?,?,?,?,?,?,?,?,?,?," + SqlNumber(groupid) + "," + SqlNumber(tunneltype) + "," + SqlNumber(tunnelmediumtype) + ",?," + SqlNumber(userlevel) + "," + SqlNumber(ingressbandwidth) + "," + SqlNumber(egressbandwidth) + "," + SqlNumber(priority8021) + ",?,?,?,?)";
            // These 16 parameters must stay in exactly the order of the '?' marks, since OleDb
            // ignores the names.
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] {
                Param("@EmployeeID", userid), Param("@FirstName", firstname), Param("@LastName", lastname), Param("@Department", department),
                Param("@Password", password), Param("@CardID", cardid), Param("@IPAddress", ipaddress), Param("@MACAddress", macaddress),
                Param("@VLANAssignment", vlanassignment), Param("@LastModifiedDate", lastmodifieddate), Param("@FullName", fullname),
                Param("@TunnelPrivateID", tunnelprivateid), Param("@VLANname", vlanname), Param("@VLANid", vlanid),
                Param("@ACLprofile", aclprofile), Param("@ACLrule", aclrule) });
            // Returns the number of inserted rows.
            return ds;

        }

        //修改用户
        /// <summary>
        /// 功能：修改用户信息
       /// </summary>
        /// <param name="olduserid"></param>
        /// <param name="userid"></param>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <param name="department"></param>
        /// <param name="cardid"></param>
        /// <param name="vlanid"></param>
        /// <param name="ipaddress"></param>
        /// <param name="macaddress"></param>
        /// <param name="vlanassignment"></param>
        /// <param name="lastmodifieddate"></param>
        /// <returns></returns>
        public int EditUser(string olduserid, string userid, string firstname, string lastname, string department, string cardid, string ipaddress, string macaddress, string vlanassignment, string lastmodifieddate, string groupid,string tunneltype,string tunnelmediumtype,string tunnelprivateid,string userlevel,string ingressbandwidth,string egressbandwidth,string priority8021,string vlanname,string vlanid,string aclprofile,string aclrule)
        {
            // Recomputed so FullName stays in step with the edited first and last names.
            string fullname = firstname + " " + lastname;
            // The WHERE uses the old EmployeeID, so the employee number itself can be changed;
            // Password is not part of this update.
            sqlstr = "update CardReader_User set EmployeeID=?,FirstName=?,LastName=?,Department=?,CardID=?,IPAddress=?,MACAddress=?,VLANAssignment=?,LastModifiedDate=?,FullName=?,Groupid=" + SqlNumber(groupid) + ",TunnelType=" + SqlNumber(tunneltype) + ",TunnelMediumType=" + SqlNumber(tunnelmediumtype) + ",TunnelPrivateID=?,UserLevel=" + SqlNumber(userlevel) + ",IngressBandWidth=" + SqlNumber(ingressbandwidth) + ",EgressBandWidth=" + SqlNumber(egressbandwidth) + ",Priority8021=" + SqlNumber(priority8021) + ",VLANname=?,VLANid=?,ACLprofile=?,ACLrule=? where EmployeeID=?";
            // Sixteen positional parameters: fifteen SET values in statement order, then the old
            // id for the WHERE.
            int ds = AccessHelper.ExecuteNonQuery(AccessHelper.SqlString, sqlstr, new OleDbParameter[] {
                Param("@EmployeeID", userid), Param("@FirstName", firstname), Param("@LastName", lastname), Param("@Department", department),
                Param("@CardID", cardid), Param("@IPAddress", ipaddress), Param("@MACAddress", macaddress), Param("@VLANAssignment", vlanassignment),
                Param("@LastModifiedDate", lastmodifieddate), Param("@FullName", fullname), Param("@TunnelPrivateID", tunnelprivateid),
                Param("@VLANname", vlanname), Param("@VLANid", vlanid), Param("@ACLprofile", aclprofile), Param("@ACLrule", aclrule),
                Param("@OldEmployeeID", olduserid) });
             return ds;
        }
        #endregion 用户信息统一操作
        #region  卡读写器管理员密码操作

        #endregion

        #endregion


        #region  IDataAccess 成员



        #endregion

       
	}
}
