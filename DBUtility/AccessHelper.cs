/*
 * Runs SQL against the database named by the SqlString connection string. Each call opens its own
 * connection, adds the given parameters to a command in array order, then either fills a DataSet
 * or executes the command and returns the affected row count. The connection is disposed when the
 * call returns, so calls share only the connection string.
 */
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace DBUtility
{
    /// <summary>
    /// Access数据库访问类，连接字符串取自App.config的connectionStrings节点SqlString
    /// </summary>
    public abstract class AccessHelper
    {
        /// <summary>
        /// Read once, when the class is first used; a missing SqlString entry makes the type
        /// initializer throw, and then every member fails.
        /// </summary>
        public static readonly string SqlString = ConfigurationManager.ConnectionStrings["SqlString"].ConnectionString;

        /// <summary>
        /// 执行查询，返回DataSet
        /// </summary>
        public static DataSet ExecuteDataSet(string connString, string cmdText, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                DataSet ds = new DataSet();
                new OleDbDataAdapter(PrepareCommand(conn, cmdText, cmdParms)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行增删改，返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(string connString, string cmdText, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                return PrepareCommand(conn, cmdText, cmdParms).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens the connection itself, so callers pass it closed. Parameters are added in array
        /// order, which must follow the order of the ? placeholders in cmdText.
        /// </summary>
        private static OleDbCommand PrepareCommand(OleDbConnection conn, string cmdText, OleDbParameter[] cmdParms)
        {
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            foreach (OleDbParameter parm in cmdParms)
            {
                cmd.Parameters.Add(parm);
            }
            return cmd;
        }
    }
}
