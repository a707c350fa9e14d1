///<summary>
///需求分类管理窗口
///</summary>

using System;
using System.Windows.Forms;
using System.Data;

namespace SOLROTIA
{
	/// <summary>
	/// Maintains the SOLROTIACustomerReq list, where the category name itself is the row key.
	/// </summary>
	public class FormCustomerReq : System.Windows.Forms.Form
	{
		//标识客户管理系统SQL数据库
		DBFactory dbf=new DBFactory();
		/// <summary>
		/// Table "Table" in this set backs the grid and is reloaded after each successful add, edit
		/// or delete.
		/// </summary>
		private System.Data.DataSet dataset;
		/// <summary>
		/// Separate set for the combo box's distinct names, so the Clear in loaddatagrid does not
		/// empty it.
		/// </summary>
		private System.Data.DataSet dataset1;
		private DBConnect dbc;
		//定义当前操作记录ID
		/// <summary>
		/// curgdid holds the category name from the last clicked row. Edit and delete match on it,
		/// so all rows with that name change together.
		/// </summary>
		private string curgdid;

		private System.Windows.Forms.ComboBox comblb;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdadd;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button cmdmod;
		private System.Windows.Forms.Button cmdcls;
		private System.ComponentModel.IContainer components = null;

		public FormCustomerReq()
		{
			//Windows 窗体设计器支持所必需的
			InitializeComponent();
			dataset=new DataSet();
			dataset1=new DataSet();
			dbc=dbf.CreatConnect();
		}

		private void FormCustomerReq_Load(object sender, System.EventArgs e)
		{
			//加载数据
			loaddatagrid();
			//combo绑定数据
			// Distinct names are read only at load; the combo box does not reflect later changes
			// until the form is reopened.
			dbc.FillDataset("select distinct (需求分类) from SOLROTIACustomerReq ", "user",dataset1);
			foreach (DataRow dr in dataset1.Tables["user"].Rows)
			{
				// dr[0] is the single column the distinct query returns; a database null becomes
				// an empty item.
				comblb.Items.Add(dr[0].ToString());
			}
		}
		//加载datagrid需求分类数据
		private void loaddatagrid()
		{
			// Empties the rows from the previous load before the table is filled again.
			dataset.Clear();
			//加载需求分类数据
			dbc.FillDataset("select * from [SOLROTIACustomerReq]", "Table", dataset);
			dataGridView1.DataSource = dataset.Tables["Table"];
			// Rows cannot be edited in place; the combo box text and the buttons carry every
			// change.
			dataGridView1.ReadOnly = true;
		}

		//转义SQL字符串中的单引号
		private static string SqlText(string s)
		{
			// Doubles single quotes for use inside a quoted SQL literal, e.g. x'y becomes x''y,
			// and maps null to an empty string.
			return s == null ? "" : s.Replace("'", "''");
		}

		//添加新记录
		private void cmdadd_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strsql;
				strsql = "insert into  [SOLROTIACustomerReq](需求分类)  values ('";
				strsql = strsql + SqlText(comblb.Text) + "')";
				// Only the exact string "ok" counts as success; anything else shows the failure
				// message and skips the reload.
				if (dbc.InsertBySql(strsql) == "ok")
				{
					MessageBox.Show("该添加完成");
					//若添加成功（返回ok）则重载数据
					loaddatagrid();
				}
				else
					MessageBox.Show("无法添加，请检查所填数据格式是否正确，网络状况是否良好！");
			}
			catch(Exception err)
			{
				MessageBox.Show("数据输入错误,请检查数据格式是否正确：" + err.Message, "错误");
			}

		}

		//修改定义类型
		private void cmdmod_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strsql;
				strsql = "update [SOLROTIACustomerReq] set ";
				strsql = strsql + "需求分类='" + SqlText(comblb.Text) + "' ";
				// The combo box text is the new name and curgdid the old one; with no row clicked
				// yet curgdid is null and SqlText makes the WHERE match empty names only.
				strsql = strsql + "where 需求分类='" + SqlText(curgdid) + "'";
				if (dbc.UpdateBySql(strsql) == "ok")
				{
					MessageBox.Show("修改完成！");
					//修改成功重载数据
					loaddatagrid();
					// The old name is gone after the update, so edit and delete wait for a fresh
					// row click to reset curgdid.
					this.cmdmod.Enabled = false;
					this.cmdcls.Enabled = false;
				}
				else
					MessageBox.Show("无法完成，请检查所填数据格式是否正确，网络状况是否良好！");
			}
			catch(Exception err)
			{
				MessageBox.Show("没有选择,或者数据输入错误：" + err.Message, "错误");
			} 
		}
		//删除定义类型
		private void cmdcls_Click(object sender, System.EventArgs e)
		{	//删除
			try
			{
				string strsql;
				strsql = "delete from [SOLROTIACustomerReq] where 需求分类='" + SqlText(curgdid) + "'";
				if (dbc.DeleteBySql(strsql) == "ok")
				{
					MessageBox.Show("删除完成！");
					// The deleted name is still in curgdid, so both buttons are turned off until
					// another row is picked.
					cmdcls.Enabled = false;
					cmdmod.Enabled = false;
					//重新加载数据
					loaddatagrid();
				}
				else
					MessageBox.Show("无法完成，请检查所填数据格式是否正确，网络状况是否良好！");
			}
			catch(Exception err)
			{
				MessageBox.Show("出错！没有删除该记录！" + err.Message);
			} 
		}
		//填充数据显示框
		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				//根据grid性质修改
				if (dataGridView1.SelectedRows.Count > 0 && dataGridView1.SelectedRows[0].Cells[0].Value.ToString() != "")
				{
					// The first cell of the row is taken as the category name, so the table must
					// keep that column first.
					curgdid = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
					comblb.Text = this.dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
					//允许修改和删除
					cmdcls.Enabled = true;
					cmdmod.Enabled = true;
					cmdadd.Enabled =true;
				}
				else
				{
					// A single-cell click leaves SelectedRows empty; the row then comes from the
					// first selected cell's RowIndex.
					if (dataGridView1.SelectedCells.Count > 0 && dataGridView1.Rows[dataGridView1.SelectedCells[0].RowIndex].Cells[0].Value.ToString() != "")
					{
						curgdid = dataGridView1.Rows[dataGridView1.SelectedCells[0].RowIndex].Cells[0].Value.ToString();
						comblb.Text = this.dataGridView1.Rows[dataGridView1.SelectedCells[0].RowIndex].Cells[0].Value.ToString();
						//允许修改和删除
						cmdcls.Enabled = true;
						cmdmod.Enabled = true;
						cmdadd.Enabled =true;
					}
					else
					{
                        // Shown when nothing is selected or the first cell is empty, as a database
                        // null also is; the earlier selection state is kept.
                        MessageBox.Show("请选择列表中的行！");
						return;
					}					
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message);
				return;
			} 
			
		}


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, never from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.comblb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdadd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmdmod = new System.Windows.Forms.Button();
            this.cmdcls = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // comblb
            // 
            this.comblb.Location = new System.Drawing.Point(241, 84);
            this.comblb.Name = "comblb";
            this.comblb.Size = new System.Drawing.Size(96, 20);
            this.comblb.TabIndex = 1130;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(239, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 24);
            this.label1.TabIndex = 1134;
            this.label1.Text = "客户所在行业：";
            // 
            // cmdadd
            // 
            this.cmdadd.Location = new System.Drawing.Point(241, 140);
            this.cmdadd.Name = "cmdadd";
            this.cmdadd.Size = new System.Drawing.Size(94, 24);
            this.cmdadd.TabIndex = 1131;
            this.cmdadd.Text = "添 加";
            this.cmdadd.Click += new System.EventHandler(this.cmdadd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(18, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(193, 289);
            this.groupBox1.TabIndex = 1129;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "行业列表";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 20);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(181, 263);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // cmdmod
            // 
            this.cmdmod.Location = new System.Drawing.Point(241, 199);
            this.cmdmod.Name = "cmdmod";
            this.cmdmod.Size = new System.Drawing.Size(94, 24);
            this.cmdmod.TabIndex = 1132;
            this.cmdmod.Text = "修 改";
            this.cmdmod.Click += new System.EventHandler(this.cmdmod_Click);
            // 
            // cmdcls
            // 
            this.cmdcls.Location = new System.Drawing.Point(241, 254);
            this.cmdcls.Name = "cmdcls";
            this.cmdcls.Size = new System.Drawing.Size(94, 24);
            this.cmdcls.TabIndex = 1133;
            this.cmdcls.Text = "删除";
            this.cmdcls.Click += new System.EventHandler(this.cmdcls_Click);
            // 
            // FormCustomerReq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 314);
            this.Controls.Add(this.comblb);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdadd);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdmod);
            this.Controls.Add(this.cmdcls);
            this.MaximizeBox = false;
            this.Name = "FormCustomerReq";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "需求分类";
            this.Load += new System.EventHandler(this.FormCustomerReq_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
