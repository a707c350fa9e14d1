/*
 * A customer search dialog that turns the filled-in fields into a SQL query string for its owner
 * FormCustomer. On Load, FillLists fills five combo boxes from lookup tables through the DBConnect
 * made in the constructor. Clicking the query button builds a select with one condition per field
 * in use, stores it in the owner's curselsqlstr, calls the owner's loaddatagrid and closes. The
 * region box works through a FormList picker owned by this form, and the region code it leaves in
 * the box's Tag is what the query filters on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
namespace SOLROTIA
{
	/// <summary>
	/// FormCustomerFind 的摘要说明。
	/// </summary>
	public class FormCustomerFind : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox combzw;
		private System.Windows.Forms.ComboBox combhy;
		private System.Windows.Forms.TextBox txtah;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtsj;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.ComboBox combkhlx;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.ComboBox combmsn;
		private System.Windows.Forms.ComboBox combkhzt;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtbm;
		private System.Windows.Forms.ComboBox combkhjb;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtemail;
		private System.Windows.Forms.Label label24;
		/// <summary>
		/// Text shows the region name, while Tag holds the region code that cmdok_Click puts in the
		/// query; Tag is null until a region is picked.
		/// </summary>
		public System.Windows.Forms.ComboBox combssdq;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox combhylb;
		private System.Windows.Forms.ComboBox combxb;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtdh;
		private System.Windows.Forms.TextBox txtqq;
		private System.Windows.Forms.TextBox txtkhxm;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox combkhly;
		private System.Windows.Forms.ComboBox combgsxz;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtdz;
		private System.Windows.Forms.TextBox txtgs;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtbz;
		private System.Windows.Forms.TextBox txtcz;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button cmdok;
		private System.Windows.Forms.ComboBox combxqfl;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// dbf is only used once, in the constructor, to create dbc; dbc is then reused by
		/// FillLists during Load.
		/// </summary>
		private DBFactory dbf=new DBFactory();
		private DBConnect dbc;
		/// <summary>
		/// Receives the five lookup tables from FillLists, each under its own table name.
		/// </summary>
		private DataSet dataset=new DataSet();//记录集
		private DataSet dataset1=new DataSet();//记录集
		public FormCustomerFind()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();

			dbc=dbf.CreatConnect();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.combzw = new System.Windows.Forms.ComboBox();
			this.combhy = new System.Windows.Forms.ComboBox();
			this.txtah = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.txtsj = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.combkhlx = new System.Windows.Forms.ComboBox();
			this.label30 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.combmsn = new System.Windows.Forms.ComboBox();
			this.combkhzt = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtbm = new System.Windows.Forms.TextBox();
			this.combkhjb = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtemail = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.combssdq = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.combhylb = new System.Windows.Forms.ComboBox();
			this.combxb = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtdh = new System.Windows.Forms.TextBox();
			this.txtqq = new System.Windows.Forms.TextBox();
			this.txtkhxm = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.combkhly = new System.Windows.Forms.ComboBox();
			this.combgsxz = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtdz = new System.Windows.Forms.TextBox();
			this.txtgs = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtbz = new System.Windows.Forms.TextBox();
			this.txtcz = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdok = new System.Windows.Forms.Button();
			this.combxqfl = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// combzw
			this.combzw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.combzw.Location = new System.Drawing.Point(80, 49);
			this.combzw.Name = "combzw";
			this.combzw.Size = new System.Drawing.Size(103, 20);
			this.combzw.TabIndex = 4;
			// combhy
			this.combhy.Items.AddRange(new object[] {
														"未婚",
														"已婚",
														"离异"});
			this.combhy.Location = new System.Drawing.Point(255, 131);
			this.combhy.Name = "combhy";
			this.combhy.Size = new System.Drawing.Size(102, 20);
			this.combhy.TabIndex = 14;
			// txtah
			this.txtah.Location = new System.Drawing.Point(80, 130);
			this.txtah.MaxLength = 20;
			this.txtah.Name = "txtah";
			this.txtah.Size = new System.Drawing.Size(103, 21);
			this.txtah.TabIndex = 13;
			// label26
			this.label26.Location = new System.Drawing.Point(11, 128);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(38, 20);
			this.label26.TabIndex = 178;
			this.label26.Text = "爱好";
			this.label26.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label25
			this.label25.Location = new System.Drawing.Point(191, 129);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(30, 20);
			this.label25.TabIndex = 176;
			this.label25.Text = "婚姻";
			this.label25.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// txtsj
			this.txtsj.Location = new System.Drawing.Point(256, 75);
			this.txtsj.MaxLength = 20;
			this.txtsj.Name = "txtsj";
			this.txtsj.Size = new System.Drawing.Size(103, 21);
			this.txtsj.TabIndex = 8;
			// label22
			this.label22.Location = new System.Drawing.Point(189, 77);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(36, 20);
			this.label22.TabIndex = 174;
			this.label22.Text = "手机";
			this.label22.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// combkhlx
			this.combkhlx.Location = new System.Drawing.Point(255, 184);
			this.combkhlx.Name = "combkhlx";
			this.combkhlx.Size = new System.Drawing.Size(104, 20);
			this.combkhlx.TabIndex = 20;
			// label30
			this.label30.Location = new System.Drawing.Point(191, 182);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(56, 20);
			this.label30.TabIndex = 173;
			this.label30.Text = "客户类型";
			this.label30.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// groupBox1
			this.groupBox1.Controls.Add(this.combxqfl);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.combzw);
			this.groupBox1.Controls.Add(this.combhy);
			this.groupBox1.Controls.Add(this.txtah);
			this.groupBox1.Controls.Add(this.label26);
			this.groupBox1.Controls.Add(this.label25);
			this.groupBox1.Controls.Add(this.txtsj);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.combkhlx);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Controls.Add(this.combmsn);
			this.groupBox1.Controls.Add(this.combkhzt);
			this.groupBox1.Controls.Add(this.label29);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtbm);
			this.groupBox1.Controls.Add(this.combkhjb);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtemail);
			this.groupBox1.Controls.Add(this.label24);
			this.groupBox1.Controls.Add(this.combssdq);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.combhylb);
			this.groupBox1.Controls.Add(this.combxb);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.txtdh);
			this.groupBox1.Controls.Add(this.txtqq);
			this.groupBox1.Controls.Add(this.txtkhxm);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.combkhly);
			this.groupBox1.Controls.Add(this.combgsxz);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtdz);
			this.groupBox1.Controls.Add(this.txtgs);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtbz);
			this.groupBox1.Controls.Add(this.txtcz);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(560, 248);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "基本信息";
			// combmsn
			this.combmsn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.combmsn.Location = new System.Drawing.Point(255, 104);
			this.combmsn.Name = "combmsn";
			this.combmsn.Size = new System.Drawing.Size(104, 20);
			this.combmsn.TabIndex = 11;
			// combkhzt
			this.combkhzt.Location = new System.Drawing.Point(80, 183);
			this.combkhzt.Name = "combkhzt";
			this.combkhzt.Size = new System.Drawing.Size(103, 20);
			this.combkhzt.TabIndex = 19;
			// label29
			this.label29.Location = new System.Drawing.Point(12, 179);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(56, 20);
			this.label29.TabIndex = 171;
			this.label29.Text = "客户状态";
			this.label29.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label21
			this.label21.Location = new System.Drawing.Point(13, 22);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(56, 20);
			this.label21.TabIndex = 104;
			this.label21.Text = "客户姓名";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label5
			this.label5.Location = new System.Drawing.Point(369, 130);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 20);
			this.label5.TabIndex = 86;
			this.label5.Text = "客户级别";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label9
			this.label9.Location = new System.Drawing.Point(10, 47);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(39, 20);
			this.label9.TabIndex = 80;
			this.label9.Text = "职务";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// txtbm
			this.txtbm.Location = new System.Drawing.Point(432, 19);
			this.txtbm.MaxLength = 14;
			this.txtbm.Name = "txtbm";
			this.txtbm.Size = new System.Drawing.Size(103, 21);
			this.txtbm.TabIndex = 3;
			// combkhjb
			this.combkhjb.Items.AddRange(new object[] {
														  "重点",
														  "一般",
														  "次要"});
			this.combkhjb.Location = new System.Drawing.Point(433, 132);
			this.combkhjb.Name = "combkhjb";
			this.combkhjb.Size = new System.Drawing.Size(103, 20);
			this.combkhjb.TabIndex = 15;
			// label6
			this.label6.Location = new System.Drawing.Point(366, 158);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 20);
			this.label6.TabIndex = 88;
			this.label6.Text = "公司性质";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// txtemail
			this.txtemail.Location = new System.Drawing.Point(79, 103);
			this.txtemail.MaxLength = 20;
			this.txtemail.Name = "txtemail";
			this.txtemail.Size = new System.Drawing.Size(103, 21);
			this.txtemail.TabIndex = 10;
			// label24
			this.label24.Location = new System.Drawing.Point(15, 103);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(36, 20);
			this.label24.TabIndex = 161;
			this.label24.Text = "email";
			this.label24.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// combssdq
			this.combssdq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.combssdq.Location = new System.Drawing.Point(432, 184);
			this.combssdq.Name = "combssdq";
			this.combssdq.Size = new System.Drawing.Size(104, 20);
			this.combssdq.TabIndex = 21;
			this.combssdq.Enter += new System.EventHandler(this.combssdq_Enter);
			this.combssdq.Click += new System.EventHandler(this.combssdq_Click);
			this.combssdq.TextChanged += new System.EventHandler(combssdq_TextChanged);
			// label18
			this.label18.Location = new System.Drawing.Point(366, 184);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 20);
			this.label18.TabIndex = 169;
			this.label18.Text = "省市地区";
			this.label18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label8
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(15, 78);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(42, 20);
			this.label8.TabIndex = 143;
			this.label8.Text = "电话";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label14
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(365, 18);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(37, 20);
			this.label14.TabIndex = 35;
			this.label14.Text = "部门";
			this.label14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label3
			this.label3.Location = new System.Drawing.Point(359, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(42, 20);
			this.label3.TabIndex = 82;
			this.label3.Text = "QQ";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// combhylb
			this.combhylb.Location = new System.Drawing.Point(80, 157);
			this.combhylb.Name = "combhylb";
			this.combhylb.Size = new System.Drawing.Size(103, 20);
			this.combhylb.TabIndex = 16;
			// combxb
			this.combxb.Items.AddRange(new object[] {
														"男",
														"女"});
			this.combxb.Location = new System.Drawing.Point(255, 49);
			this.combxb.Name = "combxb";
			this.combxb.Size = new System.Drawing.Size(104, 20);
			this.combxb.TabIndex = 5;
			this.combxb.SelectedIndexChanged += new System.EventHandler(this.combxb_SelectedIndexChanged);
			// label17
			this.label17.Location = new System.Drawing.Point(13, 154);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 20);
			this.label17.TabIndex = 167;
			this.label17.Text = "行业类别";
			this.label17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// txtdh
			this.txtdh.Location = new System.Drawing.Point(79, 75);
			this.txtdh.MaxLength = 14;
			this.txtdh.Name = "txtdh";
			this.txtdh.Size = new System.Drawing.Size(103, 21);
			this.txtdh.TabIndex = 7;
			// txtqq
			this.txtqq.Location = new System.Drawing.Point(432, 105);
			this.txtqq.MaxLength = 14;
			this.txtqq.Name = "txtqq";
			this.txtqq.Size = new System.Drawing.Size(103, 21);
			this.txtqq.TabIndex = 12;
			// txtkhxm
			this.txtkhxm.Location = new System.Drawing.Point(80, 20);
			this.txtkhxm.MaxLength = 20;
			this.txtkhxm.Name = "txtkhxm";
			this.txtkhxm.Size = new System.Drawing.Size(103, 21);
			this.txtkhxm.TabIndex = 1;
			// label12
			this.label12.Location = new System.Drawing.Point(191, 50);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(42, 20);
			this.label12.TabIndex = 139;
			this.label12.Text = "性别";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// combkhly
			this.combkhly.Location = new System.Drawing.Point(256, 158);
			this.combkhly.Name = "combkhly";
			this.combkhly.Size = new System.Drawing.Size(103, 20);
			this.combkhly.TabIndex = 17;
			this.combkhly.SelectedIndexChanged += new System.EventHandler(this.combkhly_SelectedIndexChanged);
			// combgsxz
			this.combgsxz.Items.AddRange(new object[] {
														  "中外合资",
														  "外商独资",
														  "国企",
														  "民营",
														  "个体",
														  "事业单位",
														  "其他"});
			this.combgsxz.Location = new System.Drawing.Point(432, 158);
			this.combgsxz.Name = "combgsxz";
			this.combgsxz.Size = new System.Drawing.Size(104, 20);
			this.combgsxz.TabIndex = 18;
			// label11
			this.label11.Location = new System.Drawing.Point(191, 158);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(56, 20);
			this.label11.TabIndex = 165;
			this.label11.Text = "客户来源";
			this.label11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label2
			this.label2.Location = new System.Drawing.Point(187, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 20);
			this.label2.TabIndex = 137;
			this.label2.Text = "公司";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// txtdz
			this.txtdz.Location = new System.Drawing.Point(433, 49);
			this.txtdz.MaxLength = 20;
			this.txtdz.Name = "txtdz";
			this.txtdz.Size = new System.Drawing.Size(101, 21);
			this.txtdz.TabIndex = 6;
			// txtgs
			this.txtgs.Location = new System.Drawing.Point(255, 20);
			this.txtgs.MaxLength = 20;
			this.txtgs.Name = "txtgs";
			this.txtgs.Size = new System.Drawing.Size(104, 21);
			this.txtgs.TabIndex = 2;
			// label19
			this.label19.Location = new System.Drawing.Point(188, 102);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(32, 20);
			this.label19.TabIndex = 145;
			this.label19.Text = "MSN";
			this.label19.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// label10
			this.label10.Location = new System.Drawing.Point(193, 210);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 20);
			this.label10.TabIndex = 72;
			this.label10.Text = "备注";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label13
			this.label13.Location = new System.Drawing.Point(367, 49);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(32, 20);
			this.label13.TabIndex = 120;
			this.label13.Text = "地址";
			this.label13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// txtbz
			this.txtbz.Location = new System.Drawing.Point(255, 210);
			this.txtbz.MaxLength = 100;
			this.txtbz.Name = "txtbz";
			this.txtbz.Size = new System.Drawing.Size(281, 21);
			this.txtbz.TabIndex = 22;
			// txtcz
			this.txtcz.Location = new System.Drawing.Point(432, 77);
			this.txtcz.MaxLength = 20;
			this.txtcz.Name = "txtcz";
			this.txtcz.Size = new System.Drawing.Size(103, 21);
			this.txtcz.TabIndex = 9;
			// label4
			this.label4.Location = new System.Drawing.Point(363, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 20);
			this.label4.TabIndex = 118;
			this.label4.Text = "传真";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// cmdok
			this.cmdok.Location = new System.Drawing.Point(445, 266);
			this.cmdok.Name = "cmdok";
			this.cmdok.Size = new System.Drawing.Size(94, 24);
			this.cmdok.TabIndex = 29;
			this.cmdok.Text = "查 询";
			this.cmdok.Click += new System.EventHandler(this.cmdok_Click);
			// combxqfl
			this.combxqfl.Location = new System.Drawing.Point(80, 210);
			this.combxqfl.Name = "combxqfl";
			this.combxqfl.Size = new System.Drawing.Size(103, 20);
			this.combxqfl.TabIndex = 179;
			// label1
			this.label1.Location = new System.Drawing.Point(12, 206);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 20);
			this.label1.TabIndex = 180;
			this.label1.Text = "需求分类";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// FormCustomerFind
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(585, 303);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdok);
			this.MaximizeBox = false;
			this.Name = "FormCustomerFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "客户查询";
			this.Load += new System.EventHandler(this.FormCustomerFind_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Free-text boxes become substring matches, like '%text%'. Combo boxes whose values come
		/// from fixed or lookup lists become exact matches. Each value is trimmed and its single
		/// quotes are doubled, so a name typed as " O'Neil " becomes  客户姓名 like '%O''Neil%' . The
		/// emptiness check runs on the untrimmed Text, so a box holding only spaces still adds like
		/// '%%', which matches every non-null value in that column.
		/// </summary>
		private void cmdok_Click(object sender, System.EventArgs e)
		{
			// The "where 1=1" lets every criterion below be appended as " and ..." without
			// tracking which one comes first. The left join keeps customers whose region code has
			// no match in SOLROTIARegion, and their 地区名称 comes back null.
			string sql="select  客户编号,客户姓名,公司,部门,职务,性别,电话,手机,地址,传真,email,MSN,QQ,生日,婚姻,爱好,客户级别,公司性质,行业类别,客户来源,地区名称,客户状态,客户类型,上次接触,备注  from SOLROTIACustomer left join  SOLROTIARegion ON SOLROTIACustomer.省市地区 = SOLROTIARegion.地区编号 where 1=1 ";//查询语句 
			// Either an empty box or the word 所有 means no filter on that column.
			if(txtkhxm.Text!=""&&txtkhxm.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 客户姓名 like '%"+txtkhxm.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtgs.Text!=""&&txtgs.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 公司 like '%"+txtgs.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtbm.Text!=""&&txtbm.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 部门 like '%"+txtbm.Text.Trim().Replace("'","''")+"%' ";
			}
			// 职务 is typed freely (Simple style, no items) but is compared with =, so only the
			// whole, exact title matches.
			if(combzw.Text!=""&&combzw.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 职务 ='"+combzw.Text.Trim().Replace("'","''")+"' ";
			}
			if(combxb.Text!=""&&combxb.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 性别 ='"+combxb.Text.Trim().Replace("'","''")+"' ";
			}
			if(txtdz.Text!=""&&txtdz.Text!="所有")
			{
				sql+=" and ";
				// No space is needed before the column name, because the preceding " and " already
				// ends with one.
				sql=sql+"地址 like '%"+txtdz.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtdh.Text!=""&&txtdh.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"电话 like '%"+txtdh.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtsj.Text!=""&&txtsj.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"手机 like '%"+txtsj.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtcz.Text!=""&&txtcz.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"传真 like '%"+txtcz.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtemail.Text!=""&&txtemail.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"email like '%"+txtemail.Text.Trim().Replace("'","''")+"%' ";
			}
			if(combmsn.Text!=""&&combmsn.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"MSN like '%"+combmsn.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtqq.Text!=""&&txtqq.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"QQ like '%"+txtqq.Text.Trim().Replace("'","''")+"%' ";
			}
			if(txtah.Text!=""&&txtah.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"爱好 like '%"+txtah.Text.Trim().Replace("'","''")+"%' ";
			}
			if(combhy.Text!=""&&combhy.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 婚姻 ='"+combhy.Text.Trim().Replace("'","''")+"' ";
			}
			if(combkhjb.Text!=""&&combkhjb.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 客户级别 ='"+combkhjb.Text.Trim().Replace("'","''")+"' ";
			}
			if(combhylb.Text!=""&&combhylb.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 行业类别 ='"+combhylb.Text.Trim().Replace("'","''")+"' ";
			}
			if(combkhly.Text!=""&&combkhly.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 客户来源 ='"+combkhly.Text.Trim().Replace("'","''")+"' ";
			}
			if(combgsxz.Text!=""&&combgsxz.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 公司性质 ='"+combgsxz.Text.Trim().Replace("'","''")+"' ";
			}
			if(combkhzt.Text!=""&&combkhzt.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 客户状态 ='"+combkhzt.Text.Trim().Replace("'","''")+"' ";
			}
			if(combkhlx.Text!=""&&combkhlx.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 客户类型 ='"+combkhlx.Text.Trim().Replace("'","''")+"' ";
			}
			if(combxqfl.Text!=""&&combxqfl.Text!="所有")
			{
				sql+=" and ";
				sql=sql+" 需求分类 ='"+combxqfl.Text.Trim().Replace("'","''")+"' ";
			}
			if (combssdq.Text != "" && combssdq.Text != "所有")//省市地区 变成传各区域的编码形式
			{
				if (combssdq.Tag == null)	//手工输入的地区没有编号，先从列表中选择
				{
					// The method returns without building or sending any query. Once a region has
					// been picked, the user must press the query button again.
					combssdq_Click(combssdq, e);
					return;
				}
				sql += " and ";
				// The region filter compares the region code held in Tag, not the displayed name,
				// and writes it unquoted. Typing in the box clears Tag (combssdq_TextChanged), so
				// text that was not picked from the list opens the picker above instead.
				sql = sql + "省市地区 =" + combssdq.Tag.ToString() + " ";
			}
			if(txtbz.Text!=""&&txtbz.Text!="所有")
			{
				sql+=" and ";
				sql=sql+"备注 like '%"+txtbz.Text.Trim().Replace("'","''")+"%' ";
			}
			// Newest customers, those with the highest 客户编号, are listed first.
			sql+=" order by 客户编号 desc ";
			((FormCustomer)this.Owner).curselsqlstr=sql;
			((FormCustomer)this.Owner).loaddatagrid();
			// The form closes only after the owner has reloaded. Owner must be a FormCustomer, or
			// the casts above throw (InvalidCastException for another type, NullReferenceException
			// for no owner).
			this.Close();
		}

		/// <summary>
		/// Focusing the region box opens the picker, which FormList places 20 pixels below the
		/// box's top-left corner, just under the 20-pixel-high box. The picker is given the region
		/// table, the code, name and parent columns, and this form's name.
		/// </summary>
		private void combssdq_Enter(object sender, System.EventArgs e)
		{
			// Enter and Click can both fire for the same mouse press. This check stops a second
			// picker from opening, because any form already owned by this one blocks it.
			if(this.OwnedForms.Length==0)
			{
			    FormList FG_Province = new FormList("select * from SOLROTIARegion", "地区编号", "地区名称", "上级编号", combssdq.PointToScreen(new Point(0, 20)), "FormCustomerFind");
			    FG_Province.Owner=this;
			    FG_Province.Show();			
			}
		}

		/// <summary>
		/// Does the same as combssdq_Enter. cmdok_Click also calls it when a region name has been
		/// typed but carries no code.
		/// </summary>
		private void combssdq_Click(object sender, System.EventArgs e)
		{
			if(this.OwnedForms.Length==0)
			{
                FormList FG_Province = new FormList("select * from SOLROTIARegion", "地区编号", "地区名称", "上级编号", combssdq.PointToScreen(new Point(0, 20)), "FormCustomerFind");
                FG_Province.Owner = this;
                FG_Province.Show();			
			}
		}

		//省市地区框的文字一改就清掉编号，添加客户窗口也用
		internal static void combssdq_TextChanged(object sender, System.EventArgs e)
		{
			// FormList sets Text before Tag, so only a pick from the list leaves a code in Tag.
			((ComboBox)sender).Tag = null;
		}

		/// <summary>
		/// Runs once per load. The lists are filled before the user can open them.
		/// </summary>
		private void FormCustomerFind_Load(object sender, System.EventArgs e)
		{
			FillLists(dbc, dataset, combkhly, combhylb, combkhzt, combkhlx, combxqfl);
		}

		//客户来源、行业类别、客户状态、客户类型、需求分类的下拉列表，添加客户窗口也用
		internal static void FillLists(DBConnect dbc, DataSet dataset, ComboBox combkhly, ComboBox combhylb, ComboBox combkhzt, ComboBox combkhlx, ComboBox combxqfl)
		{
			// Each lookup table is read into the shared dataset, and the first column of every row
			// is added as an item, in the order returned. Items are appended, never cleared, so
			// calling this twice on the same boxes lists each value twice.
			dbc.FillDataset("select * from SOLROTIACustomerFrom ","From",dataset);
			foreach(DataRow dr in dataset.Tables["From"].Rows)
			{
				combkhly.Items.Add(dr[0].ToString());
			}
			dbc.FillDataset("select * from SOLROTIAIndustry ","Industry",dataset);
			foreach(DataRow dr in dataset.Tables["Industry"].Rows)
			{
				combhylb.Items.Add(dr[0].ToString());
			}
			dbc.FillDataset("select * from SOLROTIACustomerStatus ","Status",dataset);
			foreach(DataRow dr in dataset.Tables["Status"].Rows)
			{
				combkhzt.Items.Add(dr[0].ToString());
			}
			dbc.FillDataset("select * from SOLROTIACustomerCategory ","Category",dataset);
			foreach(DataRow dr in dataset.Tables["Category"].Rows)
			{
				combkhlx.Items.Add(dr[0].ToString());
			}
			dbc.FillDataset("select * from SOLROTIACustomerReq ","Req",dataset);
			foreach (DataRow dr in dataset.Tables["Req"].Rows)
			{
				combxqfl.Items.Add(dr[0].ToString());
			}
		}

		/// <summary>
		/// Wired to combxb.SelectedIndexChanged but does nothing; the query reads combxb.Text
		/// directly.
		/// </summary>
		private void combxb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Wired to combkhly.SelectedIndexChanged but does nothing; picking a source only changes
		/// Text, which cmdok_Click reads.
		/// </summary>
		private void combkhly_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
