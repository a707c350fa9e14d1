/*
 * Checks the data access object that DBFactory.CreatConnect returns, on a fresh database. Each
 * call returns "ok" on success and "error" on failure, and a failure also shows a message box.
 */
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace SOLROTIA.Tests
{
    /// <summary>The data layer as the forms reach it: DBFactory.CreatConnect, then DBAccess.</summary>
    public class DataTests
    {
        [Fact]
        public void DBAccess_InsertsFillsUpdatesAndDeletes()
        {
            Db.Fresh();
            DBConnect dbc = new DBFactory().CreatConnect();
            var ds = new DataSet();
            // The update must change the row just inserted, so the fill reads 硬件.
            Assert.Equal("ok", dbc.InsertBySql("insert into SOLROTIAIndustry(行业) values ('软件')"));
            Assert.Equal("ok", dbc.UpdateBySql("update SOLROTIAIndustry set 行业='硬件' where 行业='软件'"));
            Assert.Equal("ok", dbc.FillDataset("select * from SOLROTIAIndustry", "t", ds));
            Assert.Equal("硬件", ds.Tables["t"].Rows[0][0]);
            Assert.Equal("ok", dbc.DeleteBySql("delete from SOLROTIAIndustry"));
            // Refilling the same table name after the delete must leave it empty.
            Assert.Equal("ok", dbc.FillDataset("select * from SOLROTIAIndustry", "t", ds));
            Assert.Equal(0, ds.Tables["t"].Rows.Count);
        }

        [Fact]
        public void DBAccess_BadSqlShowsTheErrorAndReturnsError()
        {
            Db.Fresh();
            DBConnect dbc = new DBFactory().CreatConnect();
            var shown = new List<string>();
            var results = new List<string>();
            // Each failing call blocks in its message box. The Message step that follows records
            // the box's text and closes it, which lets the call return and its result be added.
            Ui.Drive(() => { },
                Ui.Step(() => results.Add(dbc.FillDataset("select * from NoSuchTable", "t", new DataSet()))),
                Ui.Message(shown),
                Ui.Step(() => results.Add(dbc.InsertBySql("insert into NoSuchTable values (1)"))),
                Ui.Message(shown),
                Ui.Step(() => results.Add(dbc.UpdateBySql("update NoSuchTable set a=1"))),
                Ui.Message(shown),
                Ui.Step(() => results.Add(dbc.DeleteBySql("delete from NoSuchTable"))),
                Ui.Message(shown),
                Ui.Step(() => { }));
            Assert.Equal(new[] { "error", "error", "error", "error" }, results);
            // One box per failed call, each naming the missing table.
            Assert.Equal(4, shown.Count);
            Assert.All(shown, m => Assert.Contains("NoSuchTable", m));
        }
    }
}
