/*
 * Holds application-wide static settings and the entry point. Main builds the Jet connection
 * string for the database file in the startup folder. It then runs the splash form and, after that
 * form closes, FormCustomer. DBFactory and Reg read ConnectionString, so they only work once Main
 * has set it.
 */
using System;
using System.Windows.Forms;

namespace SOLROTIA
{
    static class Server
    {
        public static string SystemName = "DPS客户管理软件";
        public static string mdbpath = Application.StartupPath + @"\valdalio.mdb";
        public static string ConnectionString="";
       
        public static string CurUserName = "admin";
        public static string CurUserPwd = "";
        public static string Curbb = "(个人免费版)　如果需要其他行业管理软件，请到公司网站下载 http://www.software-vendor.example";

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            ConnectionString = "Provider=Microsoft.Jet.OleDB.4.0;Data Source=" + Server.mdbpath + ";Persist Security Info=False;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Preflash());
            // Application.Run blocks until its form closes, so this second loop starts only after
            // the splash ends.
            Application.Run(new FormCustomer());
            
        }
        
    }
}
