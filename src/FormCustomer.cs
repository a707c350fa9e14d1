/*
 * Main window. It first shows a login dialog, then fills a grid from the query held in
 * curselsqlstr, and from its menus it opens the customer windows and the base-data windows as
 * modal dialogs that it owns. Dialogs that call back into this form, such as the add window, reach
 * it through Owner, which OpenDialog sets. While the login dialog is still modal, any close of
 * this form is put off.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SOLROTIA
{
	/// <summary>
	/// 主窗口：客户列表，以及打开各功能窗口的菜单。
	/// </summary>
	public class FormCustomer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuCustomer;
		private System.Windows.Forms.ToolStripMenuItem menuAdd;
		private System.Windows.Forms.ToolStripMenuItem menuFind;
		private System.Windows.Forms.ToolStripMenuItem menuExport;
		private System.Windows.Forms.ToolStripMenuItem menuBase;
		private System.Windows.Forms.ToolStripMenuItem menuCategory;
		private System.Windows.Forms.ToolStripMenuItem menuIndustry;
		private System.Windows.Forms.ToolStripMenuItem menuReq;
		private System.Windows.Forms.ToolStripMenuItem menuRegion;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.ComponentModel.IContainer components = null;
		private DBFactory dbf = new DBFactory();
		private DBConnect dbc;
		private DataSet dataset = new DataSet();
		private Login login;

		//当前客户列表的查询语句，客户查询窗口会改写它
		public string curselsqlstr = "select  客户编号,客户姓名,公司,部门,职务,性别,电话,手机,地址,传真,email,MSN,QQ,生日,婚姻,爱好,客户级别,公司性质,行业类别,客户来源,地区名称,客户状态,客户类型,上次接触,备注  from SOLROTIACustomer left join  SOLROTIARegion ON SOLROTIACustomer.省市地区 = SOLROTIARegion.地区编号 order by 客户编号 desc ";

		public FormCustomer()
		{
			InitializeComponent();
			// The connection helper is created after the controls are built; loaddatagrid uses it.
			dbc = dbf.CreatConnect();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuCustomer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFind = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBase = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.menuIndustry = new System.Windows.Forms.ToolStripMenuItem();
			this.menuReq = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRegion = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuCustomer,
			this.menuBase});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(792, 24);
			this.menuStrip1.TabIndex = 0;
			// 
			// menuCustomer
			// 
			this.menuCustomer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuAdd,
			this.menuFind,
			this.menuExport});
			this.menuCustomer.Name = "menuCustomer";
			this.menuCustomer.Text = "客户管理";
			// 
			// menuAdd
			// 
			this.menuAdd.Name = "menuAdd";
			this.menuAdd.Text = "添加客户";
			this.menuAdd.Click += new System.EventHandler(this.menuAdd_Click);
			// 
			// menuFind
			// 
			this.menuFind.Name = "menuFind";
			this.menuFind.Text = "客户查询";
			this.menuFind.Click += new System.EventHandler(this.menuFind_Click);
			// 
			// menuExport
			// 
			this.menuExport.Name = "menuExport";
			this.menuExport.Text = "导出到Excel";
			this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
			// 
			// menuBase
			// 
			this.menuBase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuCategory,
			this.menuIndustry,
			this.menuReq,
			this.menuRegion});
			this.menuBase.Name = "menuBase";
			this.menuBase.Text = "基础资料";
			// 
			// menuCategory
			// 
			this.menuCategory.Name = "menuCategory";
			this.menuCategory.Text = "客户类型";
			this.menuCategory.Click += new System.EventHandler(this.menuCategory_Click);
			// 
			// menuIndustry
			// 
			this.menuIndustry.Name = "menuIndustry";
			this.menuIndustry.Text = "客户行业";
			this.menuIndustry.Click += new System.EventHandler(this.menuIndustry_Click);
			// 
			// menuReq
			// 
			this.menuReq.Name = "menuReq";
			this.menuReq.Text = "需求分类";
			this.menuReq.Click += new System.EventHandler(this.menuReq_Click);
			// 
			// menuRegion
			// 
			this.menuRegion.Name = "menuRegion";
			this.menuRegion.Text = "客户地区";
			this.menuRegion.Click += new System.EventHandler(this.menuRegion_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 24);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new System.Drawing.Size(792, 542);
			this.dataGridView1.TabIndex = 1;
			// 
			// FormCustomer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormCustomer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Server.SystemName;
			this.Shown += new System.EventHandler(this.FormCustomer_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCustomer_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void FormCustomer_Shown(object sender, EventArgs e)
		{
			// 先登录：登录窗口由本窗口拥有，确定后设置本窗口标题，取消则关闭本窗口
			login = new Login();
			OpenDialog(login);
			// ShowDialog blocks, so this runs only after the login dialog returns. A close
			// requested during login has been re-posted, so this form still exists here.
			loaddatagrid();
		}

		private void FormCustomer_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 登录窗口的取消在它的模式循环里关闭本窗口，Mono 这时关了窗口却结束不了程序：等登录窗口关闭后再关
			if (login != null && login.Modal)
			{
				e.Cancel = true;
				// Close is queued to run again from the message loop after the current call
				// unwinds. By then the login dialog is no longer modal, so the check lets the
				// close through.
				BeginInvoke(new MethodInvoker(Close));
			}
		}

		//按 curselsqlstr 装载客户列表
		public void loaddatagrid()
		{
			// The table named Table in the shared dataset is filled with whatever query
			// curselsqlstr holds now. A filter set by the find window therefore stays in effect
			// after a refresh.
			dbc.FillDataset(curselsqlstr, "Table", dataset);
			dataGridView1.DataSource = dataset.Tables["Table"];
		}

		//以本窗口为拥有者打开对话框，关闭后释放
		private void OpenDialog(Form dialog)
		{
			// Owner lets the dialog reach this form, for example to call loaddatagrid after
			// saving.
			dialog.Owner = this;
			dialog.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is released here
			// once the dialog returns.
			dialog.Dispose();
		}

		private void menuAdd_Click(object sender, EventArgs e)
		{
			OpenDialog(new FormCustomerAdd());
		}

		private void menuFind_Click(object sender, EventArgs e)
		{
			OpenDialog(new FormCustomerFind());
		}

		private void menuExport_Click(object sender, EventArgs e)
		{
			// The grid is exported as it is currently shown, that is, with the rows of the last
			// query.
			ExportTo.Excel(dataGridView1);
		}

		private void menuCategory_Click(object sender, EventArgs e)
		{
			OpenDialog(new FormCustomerCategory());
		}

		private void menuIndustry_Click(object sender, EventArgs e)
		{
			OpenDialog(new FormCustomerIndustry());
		}

		private void menuReq_Click(object sender, EventArgs e)
		{
			OpenDialog(new FormCustomerReq());
		}

		private void menuRegion_Click(object sender, EventArgs e)
		{
			OpenDialog(new FormRegion());
		}
	}
}
