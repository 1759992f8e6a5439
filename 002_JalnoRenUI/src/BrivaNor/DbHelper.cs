/*
 * Wraps SQL Server access for a web application and builds a per-client cookie hash, with the
 * connection string read from the ShowYouOne configuration entry. ExecuteDataTable uses its own
 * short-lived connection and command. MysqlExecute and MyDataReader replace the shared conn and
 * comm fields, and CheckConnection and MyCloseConn act on whatever conn currently holds, so calls
 * on one instance should not interleave.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;

namespace BrivaNor
{
    public class DbHelper
    {
        /// <summary>
        /// Captured once at construction, so an instance created outside a request holds null here
        /// and FormatCookie then fails.
        /// </summary>
        HttpContext context = HttpContext.Current;

        SqlConnection conn = new SqlConnection();
        SqlCommand comm = new SqlCommand();
        StreamReader sr;
        StreamWriter sw;

        /// <summary>
        /// 连接字符串，取自 App.config 的 connectionStrings 中名为 ShowYouOne 的一项
        /// </summary>
        static string ConnectionString
        {
            // If the ShowYouOne entry is absent, the indexer returns null and this line throws
            // NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["ShowYouOne"].ConnectionString; }
        }

        public void OpenConnection()
        {
            CheckConnection();
        }
        #region 连接操作

        /// <summary>
        /// 测试/打开连接
        /// </summary>
        public bool CheckConnection()
        {
            // Only a Closed connection is opened; any other state reports true without touching
            // it. An open failure is swallowed and reported as false.
            if (conn.State == ConnectionState.Closed)
            {
                try
                {
                    conn.ConnectionString = ConnectionString;
                    comm.Connection = conn;
                    conn.Open();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 关闭连接以及释放资源
        /// </summary>
        public void MyCloseConn()
        {
            // Nothing is disposed unless the connection is open, so on a closed or never-opened
            // connection this does nothing.
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
                conn.Dispose();
                comm.Dispose();
            }
        }

        /// <summary>
        /// 执行查询数据表DataTable
        /// </summary>
        /// <param name="sql">SQl语句</param>
        public DataTable ExecuteDataTable(string sql)
        {
            return ExecuteDataTable(sql, CommandType.Text, null);
        }

        /// <summary>
        /// 执行查询数据表,SQL允许参数化,当采用参数化查询时方法自行拼接参数
        /// </summary>
        /// <param name="sql">SQl语句</param>
        public DataTable ExecuteDataTable(string sql, SqlParameter[] parameters)
        {
            return ExecuteDataTable(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// 执行查询数据表,SQL允许参数化,当采用参数化查询时方法自行拼接参数
        /// </summary>
        /// <param name="sql">SQl语句</param>
        /// <param name="commandType">CommandType.StoredProcedure 则为存储过程方式</param>
        /// <param name="parameters">参数数组</param>
        public DataTable ExecuteDataTable(string sql, CommandType commandType, SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();

            // Fill opens this closed connection itself and closes it again when done.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlCommand comm = new SqlCommand(sql, conn))
                {
                    comm.CommandType = commandType;
                    if (parameters != null)
                    {
                        foreach (SqlParameter param in parameters)
                        {
                            // ADO.NET rejects a SqlParameter that already belongs to another
                            // command, so callers need fresh parameter objects for each call.
                            comm.Parameters.Add(param);
                        }
                    }
                    SqlDataAdapter adapter = new SqlDataAdapter(comm);
                    adapter.Fill(dt);
                }
            }
            return dt;
        }
        /// <summary>
        /// 简单的Execute操作如新增、修改删除
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>受影响的行数</returns>
        public int MysqlExecute(string sql)
        {
            int i = 0;
            conn = new SqlConnection(ConnectionString);
            conn.Open();
            // The statement runs in its own transaction. Any exception rolls it back and is
            // rethrown, so a result of 0 means no rows affected.
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                comm = new SqlCommand(sql, conn);
                comm.Transaction = trans;
                i = comm.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                // MyCloseConn closes and disposes the connection now held in the field, which is
                // the one opened above.
                MyCloseConn();
                trans.Dispose();
                comm.Dispose();
            }
            return i;
        }
        /// <summary>
        /// SqlDataReader 只读且需手动释放资源
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns></returns>
        public SqlDataReader MyDataReader(string sql)
        {
            try
            {
                conn = new SqlConnection(ConnectionString);
                conn.Open();
                SqlCommand myCommand = new SqlCommand(sql, conn);
                // CloseConnection ties the connection to the reader: the caller must close or
                // dispose the returned reader, and doing so closes the connection.
                return myCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                // The reader was not handed out, so the connection it would have closed is
                // closed here. Only the message of the original exception is carried into the
                // new one.
                conn.Close();
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region 生成标识用户信息的cookie

        /// <summary>
        /// 生成标识用户信息的cookie
        /// </summary>
        /// <returns>返回IP、站点密匙与cookie名称的哈希值</returns>
        /// <param name="name">cookie关键标识字段</param>
        public string FormatCookie(string name)
        {
            // The client address and the application-level sitekey are mixed in, so the same name
            // hashes differently for another address or site key; a missing sitekey throws on
            // ToString.
            string ip = context.Request.ServerVariables["REMOTE_ADDR"];
            string sitekey = context.Application["sitekey"].ToString();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hashBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(ip + sitekey + name));
                // BitConverter gives upper-case hex pairs joined by dashes, e.g. bytes 0A FF give
                // "0A-FF", then "0AFF"; SHA-256 always yields 64 characters.
                return BitConverter.ToString(hashBytes).Replace("-", "");
            }
        }
        #endregion

    }
}
