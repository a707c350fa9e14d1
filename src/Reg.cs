/*
 * reg reads the first row of SOLROTIAAbout. It passes the first two columns, joined, to
 * SymmetricMethod.Encrypto and compares the result with the third column. When they match, it
 * replaces Server.Curbb with the first column in parentheses. GetCpuID reads ProcessorId from the
 * first Win32_Processor instance through WMI.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.Management;


namespace SOLROTIA
    {
    public class Reg
        {
        public void reg()
            {
            OleDbConnection mycnn = new OleDbConnection();
            OleDbCommand mycmd = new OleDbCommand();


            mycnn = new OleDbConnection();
            // Server.ConnectionString is empty until Server.Main sets it, so reg must run after
            // that.
            mycnn.ConnectionString = Server.ConnectionString;
            mycmd = mycnn.CreateCommand();
            if (mycnn.State == ConnectionState.Closed) mycnn.Open();
            string sql;
            sql = "select 版本类型,机器代码,序列号 from SOLROTIAAbout";
            mycmd.CommandText = sql;

            OleDbDataReader dr = mycmd.ExecuteReader();
            if (dr.HasRows)
                {
                dr.Read();
                SymmetricMethod symm = new SymmetricMethod();
                if (symm.Encrypto(dr[0].ToString() + dr[1].ToString()) == dr[2].ToString())
                    {

                    Server.Curbb = "(" + dr[0].ToString()+ ")";

                    }

                }
            mycnn.Close();

            }
        public string GetCpuID()
            {
            try
                {
                ManagementClass cimobject1 = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc1 = cimobject1.GetInstances();
                string strCpuID = null;

                foreach (ManagementObject mo in moc1)
                    {
                    strCpuID = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                    }

                // Returns null when no processor instance is found, and "" when any WMI call or
                // the property read throws.
                return strCpuID;
                }
            catch
                {
                return "";
                }
            }

        }
    }
