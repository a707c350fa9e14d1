/*
 * Manages the customer-category list stored in SOLROTIACustomerCategory. On load the grid shows
 * the whole table and the combo box gets the distinct category names. Clicking a grid row copies
 * its first-column value into curgdid and into the combo box. Add inserts the combo text; modify
 * renames the rows whose category equals curgdid; delete removes them. Each successful change
 * reloads the grid. Modify and delete need a prior row click to set curgdid.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLROTIA
{
	/// <summary>
	/// FormCustomerCategory 的摘要说明。
	/// </summary>
	public class FormCustomerCategory : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comblb;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdmod;
		private System.Windows.Forms.Button cmdcls;
		private System.Windows.Forms.Button cmdadd;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGridView dataGridView1;
		
		/// <summary>
		/// dataset backs the grid through its "Table" table; dataset1 holds the distinct category
		/// names used only once, when the combo box is filled at load.
		/// </summary>
		private System.Data.DataSet dataset;
		private System.Data.DataSet dataset1;
		private DBConnect dbc;
		/// <summary>
		/// Category value of the row last clicked. It is the key for the WHERE clauses of modify
		/// and delete. It stays null until a row click succeeds, and a null concatenates as an
		/// empty string, so the WHERE clause then reads 客户类型=''.
		/// </summary>
		private string curgdid;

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
			this.comblb = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdmod = new System.Windows.Forms.Button();
			this.cmdcls = new System.Windows.Forms.Button();
			this.cmdadd = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// comblb
			// 
			this.comblb.Location = new System.Drawing.Point(248, 69);
			this.comblb.Name = "comblb";
			this.comblb.Size = new System.Drawing.Size(96, 20);
			this.comblb.TabIndex = 1124;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(246, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 1128;
			this.label1.Text = "客户类型：";
			// 
			// cmdmod
			// 
			this.cmdmod.Location = new System.Drawing.Point(248, 182);
			this.cmdmod.Name = "cmdmod";
			this.cmdmod.Size = new System.Drawing.Size(94, 24);
			this.cmdmod.TabIndex = 1126;
			this.cmdmod.Text = "修 改";
			this.cmdmod.Click += new System.EventHandler(this.cmdmod_Click);
			// 
			// cmdcls
			// 
			this.cmdcls.Location = new System.Drawing.Point(248, 234);
			this.cmdcls.Name = "cmdcls";
			this.cmdcls.Size = new System.Drawing.Size(94, 24);
			this.cmdcls.TabIndex = 1127;
			this.cmdcls.Text = "删除";
			this.cmdcls.Click += new System.EventHandler(this.cmdcls_Click);
			// 
			// cmdadd
			// 
			this.cmdadd.Location = new System.Drawing.Point(248, 127);
			this.cmdadd.Name = "cmdadd";
			this.cmdadd.Size = new System.Drawing.Size(94, 24);
			this.cmdadd.TabIndex = 1125;
			this.cmdadd.Text = "添 加";
			this.cmdadd.Click += new System.EventHandler(this.cmdadd_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dataGridView1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(215, 272);
			this.groupBox1.TabIndex = 1123;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "客户类型";
			// 
			// dataGridView1
			// 
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(6, 21);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new System.Drawing.Size(203, 245);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
			// 
			// FormCustomerCategory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(366, 296);
			this.Controls.Add(this.comblb);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdmod);
			this.Controls.Add(this.cmdcls);
			this.Controls.Add(this.cmdadd);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.Name = "FormCustomerCategory";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "客户类型";
			this.Load += new System.EventHandler(this.客户类型_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		private System.ComponentModel.IContainer components = null;

		DBFactory dbf = new DBFactory();	//重构建立数据库连接的实例化对象

		/// <summary>
		/// 初始化构造函数
		/// </summary>
		public FormCustomerCategory()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			dataset=new DataSet();
			dataset1 = new DataSet();
			dbc = dbf.CreatConnect();
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil. Null is passed through as null.
		/// </summary>
		private static string QuoteSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void 客户类型_Load(object sender, System.EventArgs e)
		{
			loaddatagrid();			//装载DataGrig
			// The combo list is built once here, from distinct values, so a name repeated in
			// several rows appears once.
			dbc.FillDataset("select distinct (客户类型) from SOLROTIACustomerCategory ","user",dataset1);
			foreach (DataRow dr1 in dataset1.Tables["user"].Rows)
			{
				comblb.Items.Add(dr1[0].ToString());
			}
		}

		private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			try
			{
				// With full-row selection the first selected row is used. Otherwise the row of the
				// first selected cell is used. Only column 0 is read as the key. An empty value
				// falls through to the prompt, and a null cell value throws into the catch below.
				if(dataGridView1.SelectedRows.Count>0  && dataGridView1.SelectedRows[0].Cells[0].Value.ToString()!=""  )
				{
					curgdid=dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
					comblb.Text=dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
					
					cmdcls.Enabled=true;
					cmdmod.Enabled=true;	
					cmdadd.Enabled=true;
				}
				else if(dataGridView1.SelectedCells.Count>0  && dataGridView1.Rows[dataGridView1.SelectedCells[0].RowIndex].Cells[0].Value.ToString()!="")
				{
					// Same effect as the branch above, reached when a single cell rather than a
					// whole row is selected.
					curgdid=dataGridView1.Rows[dataGridView1.SelectedCells[0].RowIndex].Cells[0].Value.ToString();
					comblb.Text=dataGridView1.Rows[dataGridView1.SelectedCells[0].RowIndex].Cells[0].Value.ToString();
					cmdcls.Enabled=true;
					cmdmod.Enabled=true;	
					cmdadd.Enabled=true;
				}
				else
				{
					MessageBox.Show("请选择列表中的行！");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message );
			}
		}

		private void loaddatagrid()
		{
			// Clearing first keeps the refill from appending rows to what is already loaded.
			dataset.Clear();
			dbc.FillDataset("select * from [SOLROTIACustomerCategory]","Table",dataset);		//注意表名前后要加"[""]"
			dataGridView1.DataSource = dataset.Tables["Table"];
			dataGridView1.ReadOnly = true;
			
		}

		private void cmdadd_Click(object sender, System.EventArgs e)
		{
			try
			{
				string addsql;
				addsql="insert into  [SOLROTIACustomerCategory](客户类型)  values ('";
				// The combo text is used as typed, so a name that is not in the drop-down list can
				// also be added.
				addsql=addsql+QuoteSql(comblb.Text)+"')";
				if(dbc.InsertBySql(addsql)=="ok")
				{
					MessageBox.Show("该添加完成") ;
					loaddatagrid();
					
				}
				
				else
					MessageBox.Show("无法添加，请检查所填数据格式是否正确，网络状况是否良好！");
			}
			catch(Exception ex)
			{
				MessageBox.Show("数据输入错误,请检查数据格式是否正确："+ex.Message,"错误");
			}
		}

		private void cmdmod_Click(object sender, System.EventArgs e)
		{
			try
			{
				string xgsql;
				xgsql="update [SOLROTIACustomerCategory] set ";
				// Every row whose category equals curgdid gets the new name, so duplicates are
				// renamed together.
				xgsql=xgsql+"客户类型='"+QuoteSql(comblb.Text)+"' where 客户类型='"+QuoteSql(curgdid)+"'";
				
				
				if(dbc.UpdateBySql(xgsql)=="ok")
				{
					MessageBox.Show("修改完成！");
					loaddatagrid();
					// Modify and delete stay disabled after a rename until another row click sets
					// curgdid again; add stays enabled.
					cmdmod.Enabled=false;
					cmdcls.Enabled=false;
				}
				else
					MessageBox.Show("无法完成，请检查所填数据格式是否正确，网络状况是否良好！");
			}  
			catch(Exception ex)  
			{
				MessageBox.Show("没有选择,或者数据输入错误："+ex.Message,"错误");
			}
		}

		private void cmdcls_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				
				string sql;
				// Removes every row whose category equals curgdid, not only the clicked one.
				sql="delete from [SOLROTIACustomerCategory] where 客户类型='"+QuoteSql(curgdid)+"'";

				if(dbc.DeleteBySql(sql) == "ok")		//采用SQL语句方法删除
				{
					MessageBox.Show("删除完成！");
					cmdcls.Enabled=false;
					cmdmod.Enabled=false;
					loaddatagrid();
				}
				else
					MessageBox.Show("无法完成，请检查所填数据格式是否正确，网络状况是否良好！");
			}
			catch(Exception ex)
			{
				MessageBox.Show( "出错！没有删除该记录！"+ex.Message );
			}
		}





		
	}
}
