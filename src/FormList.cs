/*
 * Shows a borderless popup at a given screen point with a tree built from one query, then writes
 * the chosen leaf's text and key into the owner form's combssdq box. All rows are read once into
 * table "bm"; roots are rows whose parent column is 0, and children are attached recursively by
 * matching their parent column to the node's key held in Tag. A leaf double-click, a right click
 * or loss of focus closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace SOLROTIA
{
	/// <summary>
	/// 树形列表选择窗口。
	/// </summary>
	public class FormList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TreeView treeView1;
		private System.ComponentModel.IContainer components = null;
		private DBFactory dbf = new DBFactory();
		private DataSet dataset = new DataSet();
		private DBConnect dbc;
		string sqlstr="";
		Point p;
		/// <summary>
		/// id, namestr and upid name columns: a row's own key, its display text and its parent's
		/// key.
		/// </summary>
		string id="";
		string namestr="";
		string upid="";
		string formstr="";

		//后台传参构造	
		public FormList()
		{
			InitializeComponent();
			dbc = dbf.CreatConnect();
		}
		/// <summary>
		/// The only constructor that sets the query and columns; Owner must be set to the form
		/// named by formstr for a double-click to write back.
		/// </summary>
		public FormList(string sqlstr, string id, string namestr, string upid, Point p, string formstr)
		{
			InitializeComponent();
			dbc = dbf.CreatConnect();
			this.sqlstr=sqlstr;
            this.id=id;
			this.namestr=namestr;
			this.upid=upid;
			this.p = p;
			this.formstr=formstr;
		}
		private void treeView1_AfterSelect(object sender,TreeViewEventArgs e)
		{}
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
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormList));
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("节点0");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("节点1");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("节点2");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("节点3");
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "treenode_up.PNG");
			this.imageList1.Images.SetKeyName(1, "treenode_down.PNG");
			this.imageList1.Images.SetKeyName(2, "treenode2_down.PNG");
			this.imageList1.Images.SetKeyName(3, "treenode2_up.PNG");
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			treeNode1.Name = "节点0";
			treeNode1.Text = "节点0";
			treeNode2.Name = "节点1";
			treeNode2.Text = "节点1";
			treeNode3.Name = "节点2";
			treeNode3.Text = "节点2";
			treeNode4.Name = "节点3";
			treeNode4.Text = "节点3";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  treeNode1,
																				  treeNode2,
																				  treeNode3,
																				  treeNode4});
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(180, 225);
			this.treeView1.TabIndex = 1135;
			this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.MouseLeave += new System.EventHandler(this.treeView1_MouseLeave);
			// 
			// FormList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(181, 226);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormList";
			this.ShowInTaskbar = false;
			this.Text = "FormList";
			this.Deactivate += new System.EventHandler(this.FormList_Deactivate);
			this.Load += new System.EventHandler(this.FormList_Load);
			this.Validated += new System.EventHandler(this.FormList_Validated);
			this.ResumeLayout(false);

		}
		#endregion
		private void FormList_Load(object sender, System.EventArgs e)
		{
			DesktopLocation = p;
			FillTreeView();
		}

         //树中列出顶层节点
		private void FillTreeView()
		{
			// Removes the four placeholder nodes added at design time.
			treeView1.Nodes.Clear();
			dbc.FillDataset(sqlstr, "bm",dataset);
			DataView dataview=new DataView(dataset.Tables["bm"]);
			// Roots have a parent key of 0, e.g. upid "pid" gives the filter pid=0.
			dataview.RowFilter=this.upid+"=0";
			for(int i=0;i<dataview.Count;i++)
				{
					TreeNode tn1=new TreeNode();
					tn1.Text=dataview[i][this.namestr].ToString();
					tn1.Tag=dataview[i][this.id];
					FillTreeView2(tn1);
					treeView1.Nodes.Add(tn1);
				}   
		}
		private void FillTreeView2(TreeNode tn1)
		{
			DataView dataview=new DataView(dataset.Tables["bm"]);
			// Children match the parent's key in Tag, e.g. tag 12 gives pid=12; depth has no
			// limit, so a cycle of parent keys would recurse without end.
			dataview.RowFilter=this.upid+"="+tn1.Tag.ToString();
			for(int i=0;i<dataview.Count;i++)
			{
				TreeNode tn2=new TreeNode();
				tn2.Text=dataview[i][this.namestr].ToString();
				tn2.Tag=dataview[i][this.id];
				tn2.SelectedImageIndex=2;
				tn2.ImageIndex=3;
				FillTreeView2(tn2);
				tn1.Nodes.Add(tn2);
			}
		}
		private void treeView1_MouseLeave(object sender, System.EventArgs e)
		{}
		private void FormList_Validated(object sender, System.EventArgs e)
		{}
		private void FormList_Deactivate(object sender, System.EventArgs e)
		{
			// Losing focus closes the popup, so a click elsewhere dismisses it like a drop-down.
			this.Close();
		}
		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Only leaf nodes can be chosen; a double-click on a branch, or before any node is
			// selected, keeps the popup open.
			if (this.treeView1.SelectedNode == null || this.treeView1.SelectedNode.Nodes.Count != 0)
				return;
			// Any formstr other than these two closes the popup without writing anything back.
			switch (formstr)
			{
				case "FormCustomerAdd":
					((FormCustomerAdd)this.Owner).combssdq.Text = this.treeView1.SelectedNode.Text;
					((FormCustomerAdd)this.Owner).combssdq.Tag = this.treeView1.SelectedNode.Tag;
					break;
				case "FormCustomerFind":
					((FormCustomerFind)this.Owner).combssdq.Text = this.treeView1.SelectedNode.Text;
					((FormCustomerFind)this.Owner).combssdq.Tag = this.treeView1.SelectedNode.Tag;
					break;
				default:
					break;
			}
		   this.Close();
		}

		private void treeView1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
				this.Close();
		}
	}
}
