/*
 * Implements DBConnect over OLE DB, with one OleDbConnection that lives as long as the object and
 * is reopened on demand. Every data method first goes through CheckConn, which calls Connect only
 * when the connection is closed or broken. Each method closes the connection again when it
 * finishes, so the next call opens it afresh. Failures never throw to the caller. The exception
 * text is shown in a MessageBox and the method returns the string "error", and success returns
 * "ok", so callers compare strings.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;

namespace SOLROTIA
{
    public class DBAccess : DBConnect
    {
        //定义数据库连接
        private OleDbConnection MyConn;
        //定义数据库连接字符串
        private string MyConnectString;
        /// <summary>
        /// Only stores the string; the connection string is applied and the connection opened
        /// later, in Connect.
        /// </summary>
        public DBAccess(string connectstring)
		{
            MyConn = new OleDbConnection();
            MyConnectString = connectstring;
		}


        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <returns>成功返回"ok",否则为"error"</returns>
        public override string Connect()
        {
            try
            {
                // An OleDbConnection accepts a new ConnectionString only while closed, so an open
                // or busy connection is closed first; either branch ends with a freshly opened
                // connection.
                if (MyConn.State == System.Data.ConnectionState.Closed || MyConn.State==System.Data.ConnectionState.Broken)
                {
                    MyConn.ConnectionString = MyConnectString;
                    MyConn.Open();
                }
                else
                {
                    MyConn.Close();
                    MyConn.ConnectionString=MyConnectString;
                    MyConn.Open();
                }
                return "ok";
            }
            catch (Exception e)
            {
                // The exception is swallowed here; callers see only the "error" result.
                MessageBox.Show(e.Message);
                return "error";
            }
        }

        /// <summary>
        /// 检查数据库连接情况
        /// </summary>
        /// <returns>已连接返回"ok",未连接返回"error"</returns>
        public override string CheckConn()
        {
            try
            {
                // An already open connection is reported as "ok" without being reopened; otherwise
                // Connect's own "ok" or "error" is passed on.
                if (MyConn.State == System.Data.ConnectionState.Closed || MyConn.State==System.Data.ConnectionState.Broken)
                { return Connect();}
                return "ok";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return "error";
            }
        }

        /// <summary>
        /// 填充数据集
        /// </summary>
        /// <param name="strsql"></param>
        /// <param name="TableName"></param>
        /// <param name="DS"></param>
        /// <returns></returns>
        public override string FillDataset(string strsql, string TableName, DataSet DS)
        {
            try
            {
                string retcode;
                retcode = CheckConn();
                // If no connection could be opened, the method returns before touching the
                // DataSet, so an earlier table of that name stays in place.
                if (retcode != "ok")
                { return retcode; }
                OleDbCommand cmd = this.MyConn.CreateCommand();
                cmd.CommandText = strsql;
                OleDbDataAdapter dataadapter = new OleDbDataAdapter();
                // Each fill loads a new table: a grid bound to a table that is cleared and refilled
                // keeps showing the old rows under Mono's DataGridView.
                if (DS.Tables.Contains(TableName))
                {
                    // Because the table object is replaced, any DataView built over the old table
                    // goes stale; callers must create their views after each fill.
                    DS.Tables.Remove(TableName);
                }
                DS.Tables.Add(new DataTable(TableName));
                dataadapter.SelectCommand = cmd;
                // BeginLoadData suspends notifications, index upkeep and constraint checks while
                // the adapter adds rows; EndLoadData turns them back on.
                DS.Tables[TableName].BeginLoadData();
                dataadapter.Fill(DS.Tables[TableName]);
                DS.Tables[TableName].EndLoadData();

                cmd.Dispose();
                dataadapter.Dispose();
                // The adapter leaves an already open connection open, so it is closed here to keep
                // the close-after-every-call pattern.
                MyConn.Close();
                return "ok";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // Closing an already closed OleDbConnection does nothing, so this is harmless when
                // the failure came before the open.
                MyConn.Close();
                return "error";
            }
        }

        /// <summary>
        /// 以SQL语句删除数据表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public override string DeleteBySql(string strsql)
        {
            try
            {
                // The result is not checked: a connection that did not open makes ExecuteNonQuery
                // throw, which ends in the catch below.
                CheckConn();
                OleDbCommand cmd = new OleDbCommand();
                OleDbDataAdapter da = new OleDbDataAdapter();
                cmd.Connection = this.MyConn;
                cmd.CommandText = strsql;
                da.DeleteCommand = cmd;
                // The adapter only holds the command, and ExecuteNonQuery runs the text as given;
                // the affected-row count is discarded, so a statement matching zero rows still
                // returns "ok".
                da.DeleteCommand.ExecuteNonQuery();
                cmd.Dispose();
                da.Dispose();
                MyConn.Close();
                return "ok";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                MyConn.Close();
                return "error";
            }

            
        }

        /// <summary>
        /// 以SQL语句修改数据表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public override string UpdateBySql(string strsql)
        {
            try
            {
                // Same sequence as DeleteBySql, with the command stored as the adapter's
                // UpdateCommand instead.
                CheckConn();
                OleDbCommand cmd = new OleDbCommand();
                OleDbDataAdapter da = new OleDbDataAdapter();
                cmd.Connection = this.MyConn;
                cmd.CommandText = strsql;
                da.UpdateCommand = cmd;
               
               da.UpdateCommand.ExecuteNonQuery();
                cmd.Dispose();
                da.Dispose();
                MyConn.Close();
                return "ok";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                MyConn.Close();
                return "error";
            }

        }

        /// <summary>
        /// 以SQL语句插入数据表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public override string InsertBySql(string strsql)
        {
            try
            {
                // Same sequence again, stored as InsertCommand; any key the database generates is
                // not read back.
                CheckConn();
                OleDbCommand cmd = new OleDbCommand();
                OleDbDataAdapter da = new OleDbDataAdapter();
                cmd.Connection = this.MyConn;
                cmd.CommandText = strsql;
                da.InsertCommand = cmd;

                da.InsertCommand.ExecuteNonQuery();
                cmd.Dispose();
                da.Dispose();
                MyConn.Close();
                return "ok";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                MyConn.Close();
                return "error";
            }

        }

    }
}
