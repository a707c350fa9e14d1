using System.Windows.Forms;
using System.Data;

namespace SOLROTIA
{
    public  class DBFactory
    {
        public DBFactory ()
		{
		}
        /// <summary>
        /// Every call returns a new DBAccess built from Server.ConnectionString as it is at that
        /// moment, so Main must set that string before any form asks for a connection.
        /// </summary>
        public DBConnect CreatConnect()
        {
            return new DBAccess(Server.ConnectionString);
        }
    }


    //数据库连接

    public abstract class DBConnect
    {
        /// <summary>
        /// Every operation reports its outcome as the literal "ok" or "error" rather than by
        /// exception, and callers compare against these strings.
        /// </summary>
        public  DBConnect()
		{
		}
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <returns>成功返回"ok",否则为"error"</returns>
        public abstract string Connect();

        /// <summary>
        /// 检查数据库的连接情况
        /// </summary>
        /// <returns>已连接返回"ok",未连接返回"error"</returns>
        public abstract string CheckConn();
      
        /// <summary>
        /// 填充数据集
        /// </summary>
        /// <param name="strsql">传递的SQL语句</param>
        /// <param name="DS">数据集</param>
        /// <returns>成功返回"ok",否则为"error"</returns>
        public abstract string FillDataset(string strsql, string TableName, DataSet DS);
        /// <summary>
        /// 以SQL语句删除数据表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public abstract string DeleteBySql(string strsql);

        /// <summary>
        /// 以SQL语句修改数据表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public abstract string UpdateBySql(string strsql);

        /// <summary>
        /// 以SQL语句插入数据表
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns></returns>
        public abstract string InsertBySql(string strsql);
    }
}
