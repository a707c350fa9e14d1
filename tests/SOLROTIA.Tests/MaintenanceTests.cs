/*
 * Each test drives one maintenance dialog through the admin main window. It resets the database
 * with Db.Fresh, seeds rows where needed, opens the dialog from its menu item, and runs steps that
 * are interleaved with Ui.Message entries, which collect the message texts the assertions expect.
 * Between steps it captures the grid or tree text. At the end the assertions check the messages,
 * the captured snapshots and the rows left in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SOLROTIA.Tests
{
    /// <summary>The dialogs that keep the lookup lists and the regions, opened from the main window's menu.</summary>
    public class MaintenanceTests
    {
        /// <summary>
        /// One add, rename and delete script runs against three lookup dialogs, each given by its
        /// form type, menu item, table and displayed column.
        /// </summary>
        [Theory]
        [InlineData(typeof(FormCustomerCategory), "menuCategory", "SOLROTIACustomerCategory", "客户类型")]
        [InlineData(typeof(FormCustomerIndustry), "menuIndustry", "SOLROTIAIndustry", "行业")]
        [InlineData(typeof(FormCustomerReq), "menuReq", "SOLROTIACustomerReq", "需求分类")]
        public void LookupDialog_AddsRenamesTheClickedOneAndDeletes_ReloadingItsGrid(Type dialog, string menu, string table, string column)
        {
            Db.Fresh();
            // The seeded row '甲' gives the script an existing entry to rename.
            Db.Run("insert into " + table + " values ('甲')");
            FormCustomer main = null;
            Form form = null;
            var shown = new List<string>();
            var grids = new List<string>();
            // Finds the row whose column value equals name, makes its first cell current and
            // raises OnCellClick, which selects the entry that cmdmod or cmdcls then acts on; an
            // unknown name gives index -1 and Rows[-1] throws.
            Action<string> clickRow = name =>
            {
                DataGridView grid = Ui.Grid(form);
                int row = Array.IndexOf(Ui.Column(grid, column), name);
                grid.CurrentCell = grid.Rows[row].Cells[0];
                Ui.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, row));
            };
            Action<string, string> type = (text, button) =>
            {
                Ui.Get<ComboBox>(form, "comblb").Text = text;
                Ui.Click(form, button);
            };
            // Records the whole column joined by commas, for example "甲,乙" right after the add.
            Action seeGrid = () => grids.Add(string.Join(",", Ui.Column(Ui.Grid(form), column)));
            // Each step after a message snapshots the grid, so that snapshot shows the operation
            // the message reported: after the add it is "甲,乙", renaming 甲 to 丙 gives "丙,乙", and
            // deleting 乙 leaves "丙".
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, menu)),
                Ui.When(dialog, f => { form = f; type("乙", "cmdadd"); }),
                Ui.Message(shown),
                Ui.Step(() => { seeGrid(); clickRow("甲"); type("丙", "cmdmod"); }),
                Ui.Message(shown),
                Ui.Step(() => { seeGrid(); clickRow("乙"); Ui.Click(form, "cmdcls"); }),
                Ui.Message(shown),
                Ui.Step(() => { seeGrid(); form.Close(); }));
            Assert.Equal(new[] { "该添加完成", "修改完成！", "删除完成！" }, shown);
            Assert.Equal(new[] { "甲,乙", "丙,乙", "丙" }, grids);
            Assert.Equal("丙", Db.Scalar("select " + column + " from " + table));
        }

        /// <summary>
        /// Flattens a tree into text, putting children in parentheses after their parent, so 广东
        /// with children 广州(天河) and 深圳 becomes "广东(广州(天河),深圳)".
        /// </summary>
        static string Tree(TreeNodeCollection nodes)
        {
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")));
        }

        [Fact]
        public void Regions_AddsSiblingsAndSubRegions_RenamesAndDeletes()
        {
            Db.Fresh();
            FormCustomer main = null;
            FormRegion form = null;
            TreeView tree = null;
            Action<string, string> type = (name, button) =>
            {
                Ui.Get<TextBox>(form, "txtbmmc").Text = name;
                Ui.Click(form, button);
            };
            string before = null, after = null;
            // With no message steps, the whole script runs inside the one When callback; cmdadd
            // adds a sibling of the selected node (selecting 广州 puts 深圳 under 广东, selecting 广东
            // puts 湖南 at top level) and cmdaddsub adds a child.
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuRegion")),
                Ui.When<FormRegion>(f =>
                {
                    form = f;
                    tree = Ui.Get<TreeView>(form, "treeView1");
                    type("广东", "cmdadd");
                    Ui.Select(tree, "广东");
                    type("广州", "cmdaddsub");
                    Ui.Select(tree, "广州");
                    type("天河", "cmdaddsub");
                    Ui.Select(tree, "广州");
                    type("深圳", "cmdadd");
                    Ui.Select(tree, "广东");
                    type("湖南", "cmdadd");
                    before = Tree(tree.Nodes);
                    Ui.Select(tree, "深圳");
                    type("珠海", "cmdmod");
                    // 天河 is a leaf with no customers, so deleting it is allowed.
                    Ui.Select(tree, "天河");
                    Ui.Click(form, "cmdcls");
                    after = Tree(tree.Nodes);
                    form.Close();
                }));
            Assert.Equal("广东(广州(天河),深圳),湖南", before);
            Assert.Equal("广东(广州,珠海),湖南", after);
            // Five regions were added and one deleted; the rename leaves the count unchanged,
            // giving 4.
            Assert.Equal(4, Convert.ToInt32(Db.Scalar("select count(*) from SOLROTIARegion")));
        }

        [Fact]
        public void Regions_RefusesToDeleteARegionWithSubRegionsOrWithCustomers()
        {
            Db.Fresh();
            // Parent 1 and region 2 refer to the first and second region rows inserted into the
            // fresh database, so 广州 sits under 广东 and 张三 belongs to 广州.
            Db.Run("insert into SOLROTIARegion (地区名称, 上级编号) values ('广东', 0)",
                "insert into SOLROTIARegion (地区名称, 上级编号) values ('广州', 1)",
                "insert into SOLROTIACustomer (客户姓名, 省市地区) values ('张三', 2)");
            FormCustomer main = null;
            FormRegion form = null;
            var shown = new List<string>();
            Action<string> delete = name =>
            {
                Ui.Select(Ui.Get<TreeView>(form, "treeView1"), name);
                Ui.Click(form, "cmdcls");
            };
            // 广东 is refused because it has a child, and 广州 because a customer refers to it, so
            // both rows remain.
            Ui.AsAdmin(m => main = m,
                Ui.Step(() => Ui.Menu(main, "menuRegion")),
                Ui.When<FormRegion>(f => { form = f; delete("广东"); }),
                Ui.Message(shown),
                Ui.Step(() => delete("广州")),
                Ui.Message(shown),
                Ui.Step(() => form.Close()));
            Assert.Equal(new[] { "无法删除，因为有子地区", "该地区存在客户信息，不允许删除！" }, shown);
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from SOLROTIARegion")));
        }
    }
}
