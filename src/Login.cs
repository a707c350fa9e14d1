/*
 * Login dialog that checks the typed password for the user named in the read-only user box. It
 * loads that user's row from SOLROTIAUser and compares the stored 密码 value with MD5Method.Encrypto
 * of the typed text. On a match it calls Reg.reg, sets the owner form's title and closes. The form
 * needs an Owner, because both success and cancel use it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace SOLROTIA
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label_password;
		private System.Windows.Forms.Label label_user;
		private System.Windows.Forms.TextBox textBox_password;
		private System.Windows.Forms.TextBox textBox_user;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
		private System.Data.DataSet dataset;
		private System.Windows.Forms.Label label1;
		private DBFactory dbf;			//构造建立数据库连接的实例化对象
		/// <summary>
		/// Created only when OK is clicked, so each login attempt opens its connection anew.
		/// </summary>
		private DBConnect dbc;			//构造数据库连接的实例化对象
		/// <summary>
		/// 必须的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 初始化构造参数
		/// </summary>
		public Login()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			dataset = new DataSet();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label_password = new System.Windows.Forms.Label();
			this.label_user = new System.Windows.Forms.Label();
			this.textBox_password = new System.Windows.Forms.TextBox();
			this.textBox_user = new System.Windows.Forms.TextBox();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label_password);
			this.groupBox1.Controls.Add(this.label_user);
			this.groupBox1.Controls.Add(this.textBox_password);
			this.groupBox1.Controls.Add(this.textBox_user);
			this.groupBox1.ForeColor = System.Drawing.Color.Crimson;
			this.groupBox1.Location = new System.Drawing.Point(25, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(242, 131);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "请输入登录信息";
			// 
			// label1
			// 
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.ForeColor = System.Drawing.Color.Crimson;
			this.label1.Location = new System.Drawing.Point(20, 99);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(202, 22);
			this.label1.TabIndex = 6;
			this.label1.Text = "默认用户：admin    无密码";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// label_password
			// 
			this.label_password.Location = new System.Drawing.Point(7, 69);
			this.label_password.Name = "label_password";
			this.label_password.Size = new System.Drawing.Size(77, 24);
			this.label_password.TabIndex = 5;
			this.label_password.Text = "密 码";
			this.label_password.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_user
			// 
			this.label_user.Location = new System.Drawing.Point(7, 30);
			this.label_user.Name = "label_user";
			this.label_user.Size = new System.Drawing.Size(77, 24);
			this.label_user.TabIndex = 4;
			this.label_user.Text = "用 户";
			this.label_user.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_password
			// 
			this.textBox_password.Location = new System.Drawing.Point(90, 69);
			this.textBox_password.Name = "textBox_password";
			this.textBox_password.PasswordChar = '*';
			this.textBox_password.Size = new System.Drawing.Size(120, 21);
			this.textBox_password.TabIndex = 2;
			// 
			// textBox_user
			// 
			this.textBox_user.Location = new System.Drawing.Point(90, 30);
			this.textBox_user.Name = "textBox_user";
			this.textBox_user.ReadOnly = true;
			this.textBox_user.Size = new System.Drawing.Size(120, 21);
			this.textBox_user.TabIndex = 1;
			this.textBox_user.Text = "admin";
			// 
			// button_ok
			// 
			this.button_ok.ForeColor = System.Drawing.Color.Crimson;
			this.button_ok.Location = new System.Drawing.Point(60, 150);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(64, 24);
			this.button_ok.TabIndex = 3;
			this.button_ok.Text = "确  定";
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.ForeColor = System.Drawing.Color.Crimson;
			this.button_cancel.Location = new System.Drawing.Point(171, 150);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(64, 24);
			this.button_cancel.TabIndex = 4;
			this.button_cancel.Text = "取 消";
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// Login
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(292, 186);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "Login";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "登录";
			this.Load += new System.EventHandler(this.登录_Load);
			this.Closed += new System.EventHandler(this.Login_Closed_1);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Login_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private void 登录_Load(object sender, System.EventArgs e)
		{
			
		}

		private void textBox_user_Enter(object sender, System.EventArgs e)
		{
			textBox_user.SelectAll();	//全选
		}

		private void textBox_password_Enter(object sender, System.EventArgs e)
		{
			textBox_password.SelectAll();	//全选
		}

		//处理触发事件方法
		private void button_ok_Click(object sender, System.EventArgs e)
		{
			SymmetricMethod sm;	//获取当前用户授权码用到的实例化对象
			Reg Registry;
			// Only the user name is checked for emptiness; an empty password still goes on to the
			// hash comparison.
			if(textBox_user.Text.Trim()=="")	//输入内容检查
				MessageBox.Show("您没有输入完整的登录信息！","登录提示");
			else
			{
                string sql = "select * from SOLROTIAUser where 姓名='" + textBox_user.Text.Trim().Replace("'", "''") + "'";  //加强密码认证的SQL判断语句
				try
				{
					dbf=new DBFactory();
					dbc=dbf.CreatConnect();
					dbc.FillDataset (sql,"login",dataset);
				}
				catch(Exception ex)
				{
					MessageBox.Show("数据库连接错误："+ex.Message,"错误");
					return;
				}
				// Zero matches and more than one match are both rejected, so a duplicated name can
				// never log in.
				if(dataset.Tables["login"].Rows.Count!= 1)
				{
					MessageBox.Show("登录信息有误！请从试","错误提示");
					textBox_password.Clear();
					textBox_password.Focus();
				}
				else
				{
					// The stored hash is kept in Server.CurUserPwd before the comparison, so it is
					// set even when the password then fails.
					Server.CurUserPwd=dataset.Tables["login"].Rows[0]["密码"].ToString();
					if (Server.CurUserPwd!=MD5Method.Encrypto(textBox_password.Text.Trim()))
						MessageBox.Show("登录信息有误！密码错误！","连接提示");
					else
					{
						sm=new SymmetricMethod ();	//实例化对象
						Registry=new Reg();
						Registry.reg();
						
						// Title is Server.SystemName followed directly by Server.Curbb, with no
						// separator.
						this.Owner.Text=Server.SystemName+Server.Curbb;
						this.Close();
					}
				}
			}
		}

		private void button_reset_Click(object sender, System.EventArgs e)
		{
			textBox_user.Clear();
			textBox_password.Clear();
			textBox_user.Focus();
		}

		private void button_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
			// Cancelling closes the owning form as well as this dialog.
			this.Owner.Close();
		}

		private void Login_Closed(object sender, System.EventArgs e)
		{
			
		}

		private void Login_Activated(object sender, System.EventArgs e)
		{
			textBox_user.Focus();
			
		}

		private void Login_Closed_1(object sender, System.EventArgs e)
		{
			
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			
		}

		

		private void Login_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		
		}

		private void Login_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
	}
}
