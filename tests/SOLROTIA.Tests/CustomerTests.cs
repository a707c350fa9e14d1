/*
 * These tests drive the customer forms through the Ui harness against a database that Db.Fresh
 * rebuilds for each test. Db.Run seeds the tables first. Ui.AsAdmin then opens the main window,
 * logs in, takes the steps in order and closes the window. Values are copied into locals inside
 * the steps and checked only after the UI thread ends. Each When step waits until its form is
 * visible, so the order of steps has to follow the order in which the forms open.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SOLROTIA.Tests
{
    /// <summary>Finding, picking a region, adding and exporting customers, from the main window.</summary>
    public class CustomerTests
    {
        /// <summary>
        /// The tests expect a fresh table to number these rows 1 to 4 in this order. That puts 广州
        /// (parent 1) under 广东, 天河 (parent 2) under 广州, and 湖南 at the top with no children.
        /// </summary>
        static readonly string[] Regions =
        {
            "insert into SOLROTIARegion (地区名称, 上级编号) values ('广东', 0)",
            "insert into SOLROTIARegion (地区名称, 上级编号) values ('广州', 1)",
            "insert into SOLROTIARegion (地区名称, 上级编号) values ('天河', 2)",
            "insert into SOLROTIARegion (地区名称, 上级编号) values ('湖南', 0)",
        };

        [Fact]
        public void Find_FillsItsListsFromTheLookupTables_AndTheMainGridShowsOnlyTheMatches()
        {
            Db.Fresh();
            // Each lookup table gets one value. The two customers differ only in industry, so a
            // filter on 软件 keeps just 张三.
            Db.Run("insert into SOLROTIACustomerFrom values ('展会')", "insert into SOLROTIAIndustry values ('软件')",
                "insert into SOLROTIACustomerStatus values ('有效')", "insert into SOLROTIACustomerCategory values ('VIP')",
                "insert into SOLROTIACustomerReq values ('ERP')",
                "insert into SOLROTIACustomer (客户姓名, 行业类别) values ('张三', '软件')",
                "insert into SOLROTIACustomer (客户姓名, 行业类别) values ('李四', '硬件')");
            FormCustomer main = null;
            string[] lists = null, names = null;
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuFind")),
                Ui.When<FormCustomerFind>(find =>
                {
                    // Each combo box's items are joined with commas, so a result like "展会" means
                    // the box holds exactly the one seeded row.
                    lists = new[] { "combkhly", "combhylb", "combkhzt", "combkhlx", "combxqfl" }
                        .Select(box => string.Join(",", Ui.Get<ComboBox>(find, box).Items.Cast<object>())).ToArray();
                    Ui.Get<ComboBox>(find, "combhylb").Text = "软件";
                    Ui.Click(find, "cmdok");
                }),
                Ui.Step(() => names = Ui.Column(Ui.Grid(main), "客户姓名")));
            Assert.Equal(new[] { "展会", "软件", "有效", "VIP", "ERP" }, lists);
            Assert.Equal(new[] { "张三" }, names);
        }

        [Fact]
        public void Find_SkipsEmptyAndAll_DoublesQuotes_OpensThePickerForARegionTypedOverAPick_FiltersOnTheRegionCodeInTag_NewestFirst()
        {
            Db.Fresh();
            Db.Run(Regions);
            // The doubled quote stores the name O'Neil. Companies A and C are in region 2, B is in
            // region 4, and Smith does not match the name.
            Db.Run("insert into SOLROTIACustomer (客户姓名, 公司, 省市地区) values ('O''Neil', 'A', 2)",
                "insert into SOLROTIACustomer (客户姓名, 公司, 省市地区) values ('O''Neil', 'B', 4)",
                "insert into SOLROTIACustomer (客户姓名, 公司, 省市地区) values ('O''Neil', 'C', 2)",
                "insert into SOLROTIACustomer (客户姓名, 公司, 省市地区) values ('Smith', 'D', 2)");
            FormCustomer main = null;
            string[] companies = null;
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuFind")),
                Ui.When<FormCustomerFind>(find =>
                {
                    // A single quote typed here must show up doubled in the built SQL, as the
                    // check on curselsqlstr confirms.
                    Ui.Get<TextBox>(find, "txtkhxm").Text = "O'Neil";
                    // Putting 所有 in the company box must add no 公司 clause. The department box is
                    // left empty and must add none either.
                    Ui.Get<TextBox>(find, "txtgs").Text = "所有";
                    // The region box is left with text that no longer matches its Tag. OK must
                    // open the picker instead of searching, and the next step closes that picker.
                    PickThenType(find.combssdq);
                    Ui.Click(find, "cmdok");
                }),
                Ui.When<FormList>(list => list.Close()),
                Ui.When<FormCustomerFind>(find =>
                {
                    // Text and Tag are set together, with Tag as a long, as a pick from the list
                    // sets them.
                    find.combssdq.Text = "广州";
                    find.combssdq.Tag = 2L;
                    Ui.Click(find, "cmdok");
                }),
                Ui.Step(() => companies = Ui.Column(Ui.Grid(main), "公司")));
            Assert.Contains("客户姓名 like '%O''Neil%'", main.curselsqlstr);
            Assert.Contains("省市地区 =2 ", main.curselsqlstr);
            Assert.DoesNotContain("公司 like", main.curselsqlstr);
            Assert.DoesNotContain("部门 like", main.curselsqlstr);
            Assert.EndsWith(" order by 客户编号 desc ", main.curselsqlstr);
            // Region 2 and the name leave A (id 1) and C (id 3). Sorting by 客户编号 descending puts C
            // first.
            Assert.Equal(new[] { "C", "A" }, companies);
        }

        // A region picked from the list (FormList sets Text, then Tag), then typed over by hand.
        static void PickThenType(ComboBox region)
        {
            region.Text = "湖南";
            region.Tag = 4L;
            // The text now differs from the picked 湖南, while Tag still holds its code 4.
            region.Text = "湖";
        }

        [Fact]
        public void RegionPicker_ShowsTheTreeToAnyDepth_ALeafFillsTheBox_ABranchKeepsItOpen_RightClickOrLeavingClosesIt()
        {
            Db.Fresh();
            Db.Run(Regions);
            FormCustomer main = null;
            FormCustomerFind find = null;
            TreeView tree = null;
            string[] top = null;
            string path = null, picked = null;
            object code = null;
            int pickers = 0;
            bool openAfterBranch = false, closedAfterLeaf = false, closedByRightClick = false, closedByLeaving = false;
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuFind")),
                Ui.When<FormCustomerFind>(f =>
                {
                    find = f;
                    // Enter and click both arrive. The pickers count checks that they open only
                    // one list between them.
                    Ui.Raise(find.combssdq, "OnEnter", EventArgs.Empty);
                    Ui.Raise(find.combssdq, "OnClick", EventArgs.Empty);
                }),
                Ui.When<FormList>(list =>
                {
                    // The list is owned by the find dialog, so OwnedForms counts open pickers.
                    pickers = find.OwnedForms.Length;
                    tree = Ui.Get<TreeView>(list, "treeView1");
                    top = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    // Following the first child at each level reaches depth three, which shows
                    // that nesting is built past one level.
                    path = tree.Nodes[0].Text + "/" + tree.Nodes[0].Nodes[0].Text + "/" + tree.Nodes[0].Nodes[0].Nodes[0].Text;
                    Ui.Select(tree, "广州");
                    // 广州 has a child, so double-clicking it must leave the list open.
                    Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                    openAfterBranch = list.Visible;
                    Ui.Select(tree, "天河");
                    // 天河 is a leaf, so double-clicking it closes the list and writes its name to
                    // Text and its id, 3, to Tag.
                    Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                    closedAfterLeaf = !list.Visible;
                    picked = find.combssdq.Text;
                    code = find.combssdq.Tag;
                    // Each closing check needs a freshly opened picker, which the next When step
                    // waits for.
                    Ui.Raise(find.combssdq, "OnClick", EventArgs.Empty);
                }),
                Ui.When<FormList>(list =>
                {
                    Ui.Raise(Ui.Get<TreeView>(list, "treeView1"), "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    closedByRightClick = !list.Visible;
                    Ui.Raise(find.combssdq, "OnClick", EventArgs.Empty);
                }),
                Ui.When<FormList>(list =>
                {
                    Ui.Raise(list, "OnDeactivate", EventArgs.Empty);
                    closedByLeaving = !list.Visible;
                    // The find dialog is closed here so that the final step of AsAdmin can close
                    // the main window.
                    find.Close();
                }));
            Assert.Equal(1, pickers);
            Assert.Equal(new[] { "广东", "湖南" }, top);
            Assert.Equal("广东/广州/天河", path);
            Assert.True(openAfterBranch);
            Assert.True(closedAfterLeaf);
            Assert.Equal("天河", picked);
            Assert.Equal(3L, code);
            Assert.True(closedByRightClick);
            Assert.True(closedByLeaving);
        }

        // The Add dialog's boxes and the SOLROTIACustomer columns they fill.
        static readonly string[,] Fields =
        {
            { "txtkhxm", "客户姓名" }, { "txtgs", "公司" }, { "txtbm", "部门" }, { "combzw", "职务" }, { "combxb", "性别" },
            { "txtdh", "电话" }, { "txtsj", "手机" }, { "txtdz", "地址" }, { "txtcz", "传真" }, { "txtemail", "email" },
            { "combmsn", "MSN" }, { "txtqq", "QQ" }, { "combhy", "婚姻" }, { "txtah", "爱好" }, { "combkhjb", "客户级别" },
            { "combgsxz", "公司性质" }, { "combhylb", "行业类别" }, { "combkhly", "客户来源" }, { "combkhzt", "客户状态" },
            { "combkhlx", "客户类型" }, { "txtbz", "备注" }, { "combxqfl", "需求分类" },
        };

        [Fact]
        public void Add_SavesEveryFieldAndThePickedRegionCode_AndTheMainGridShowsTheNewCustomer()
        {
            Db.Fresh();
            Db.Run(Regions);
            // This existing row takes id 1, so the added customer gets id 2 and is listed first.
            Db.Run("insert into SOLROTIACustomer (客户姓名) values ('张三')");
            FormCustomer main = null;
            string[] names = null, regions = null;
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuAdd")),
                Ui.When<FormCustomerAdd>(add =>
                {
                    // Each box gets "v" plus its column name, so every stored value can be matched
                    // to its column.
                    for (int i = 0; i < Fields.GetLength(0); i++)
                        Ui.Get<Control>(add, Fields[i, 0]).Text = "v" + Fields[i, 1];
                    Ui.Raise(add.combssdq, "OnClick", EventArgs.Empty);
                }),
                Ui.When<FormList>(list =>
                {
                    var tree = Ui.Get<TreeView>(list, "treeView1");
                    Ui.Select(tree, "广州");
                    // Only the last selection counts when the double-click comes. 湖南 is a leaf, so
                    // it is picked (id 4) and the list closes.
                    Ui.Select(tree, "湖南");
                    Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                }),
                Ui.When<FormCustomerAdd>(add => Ui.Click(add, "cmdok")),
                Ui.Step(() =>
                {
                    names = Ui.Column(Ui.Grid(main), "客户姓名");
                    // The grid shows the region's name from a joined column, not its code.
                    regions = Ui.Column(Ui.Grid(main), "地区名称");
                }));
            Assert.Equal(new[] { "v客户姓名", "张三" }, names);
            Assert.Equal("湖南", regions[0]);
            // The new row is read straight from the table to check every column, not only what the
            // grid shows.
            DataRow row = Db.Rows("select * from SOLROTIACustomer where 客户编号 = 2").Rows[0];
            for (int i = 0; i < Fields.GetLength(0); i++)
                Assert.Equal("v" + Fields[i, 1], row[Fields[i, 1]]);
            Assert.Equal(4L, row["省市地区"]);
        }

        [Fact]
        public void Add_OpensThePickerForARegionTypedOverAPick_StoresANameWithAQuoteAsTyped()
        {
            Db.Fresh();
            Db.Run(Regions);
            FormCustomer main = null;
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuAdd")),
                Ui.When<FormCustomerAdd>(add =>
                {
                    Ui.Get<TextBox>(add, "txtkhxm").Text = "O'Neil \"Jr\"";
                    // The first OK should open the picker instead of saving. The next step picks
                    // 天河, and the second OK saves.
                    PickThenType(add.combssdq);
                    Ui.Click(add, "cmdok");
                }),
                Ui.When<FormList>(list =>
                {
                    var tree = Ui.Get<TreeView>(list, "treeView1");
                    Ui.Select(tree, "天河");
                    Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
                }),
                Ui.When<FormCustomerAdd>(add => Ui.Click(add, "cmdok")));
            // Single proves that the first OK inserted nothing.
            DataRow row = Db.Rows("select * from SOLROTIACustomer").Rows.Cast<DataRow>().Single();
            // Both quote kinds must come back exactly as typed.
            Assert.Equal("O'Neil \"Jr\"", row["客户姓名"]);
            Assert.Equal(3L, row["省市地区"]);
        }

        [Fact]
        public void Export_WritesTheGridsHeaderAndEveryRowShown()
        {
            Db.Fresh();
            Db.Run(Regions);
            Db.Run("insert into SOLROTIACustomer (客户姓名, 电话, 省市地区) values ('张三', '123', 2)",
                "insert into SOLROTIACustomer (客户姓名, 电话, 省市地区) values ('李四', '456', 4)");
            // A unique temporary file keeps runs apart. It is read back as tab-separated lines
            // with the header first.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            FormCustomer main = null;
            string[] headers = null;
            Ui.AsAdmin(m => main = m, Ui.Step(() =>
            {
                headers = Ui.Grid(main).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
                Assert.True(ExportTo.ExportForDataGridview(Ui.Grid(main), file, false));
            }));
            string[] lines = File.ReadAllLines(file);
            // The file holds one header line and one line for each of the two grid rows.
            Assert.Equal(3, lines.Length);
            Assert.Equal(string.Join("\t", headers), lines[0]);
            Assert.Equal(25, headers.Length);
            // Rows follow the grid's newest-first order, so 李四 (id 2) comes first. The four empty
            // cells are the columns the insert left unset between name and phone.
            Assert.StartsWith("2\t李四\t\t\t\t\t456\t", lines[1]);
            // The region is written as its name, not its code 4.
            Assert.Contains("\t湖南\t", lines[1]);
            Assert.StartsWith("1\t张三\t\t\t\t\t123\t", lines[2]);
            Assert.Contains("\t广州\t", lines[2]);
        }
    }
}
