using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SOLROTIA.Tests
{
    /// <summary>A fresh copy of the database for each test, reached as the program reaches it.</summary>
    static class Db
    {
        public static void Fresh()
        {
            string dir = Path.Combine(Path.GetTempPath(), "solrotia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Path.Combine(dir, "valdalio.mdb") + "\"")
            { RedirectStandardInput = true, UseShellExecute = false });
            sqlite.StandardInput.Write(File.ReadAllText(schema));
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();
            // The path is built as Server.mdbpath builds it: a folder, a backslash, the file name.
            Server.mdbpath = dir + @"\valdalio.mdb";
            Server.ConnectionString = "Provider=Microsoft.Jet.OleDB.4.0;Data Source=" + Server.mdbpath + ";";
        }

        public static void Run(params string[] sqls)
        {
            foreach (string sql in sqls)
                Assert.Equal("ok", new DBFactory().CreatConnect().InsertBySql(sql));
        }

        public static DataTable Rows(string sql)
        {
            DataSet ds = new DataSet();
            Assert.Equal("ok", new DBFactory().CreatConnect().FillDataset(sql, "t", ds));
            return ds.Tables["t"];
        }

        public static object Scalar(string sql)
        {
            return Rows(sql).Rows[0][0];
        }
    }

    /// <summary>Drives the program's forms on a UI thread of their own, one step at a time.</summary>
    static class Ui
    {
        /// <summary>
        /// Runs start (which may block in a modal dialog) while a timer takes the steps in turn:
        /// each acts once its condition holds. Modal dialogs opened by a step do not stop the next.
        /// </summary>
        public static void Drive(Action start, params (Func<bool> ready, Action act)[] steps)
        {
            Exception failure = null;
            var ui = new Thread(() =>
            {
                int next = 0;
                DateTime end = DateTime.Now.AddSeconds(30);
                var timers = new List<System.Windows.Forms.Timer>();
                Action<Exception> fail = e =>
                {
                    failure = failure ?? e;
                    foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                };
                // Each step has a timer of its own, started before the step acts: a timer does not
                // tick again while its handler waits in a modal dialog, but the next step's timer does.
                // Outside modal dialogs the loop below takes the step itself (Application.DoEvents does
                // not fire timers on every thread under Mono).
                Action current = null;
                Action schedule = null;
                schedule = () =>
                {
                    var step = steps[next];
                    var timer = new System.Windows.Forms.Timer { Interval = 40 };
                    timers.Add(timer);
                    Action tick = () =>
                    {
                        try
                        {
                            if (failure != null || !timer.Enabled) return;
                            if (DateTime.Now > end) throw new TimeoutException("UI step " + next + " never became ready");
                            if (!step.ready()) return;
                            timer.Stop();
                            if (++next < steps.Length) schedule();
                            step.act();
                        }
                        catch (Exception e)
                        {
                            fail(e);
                        }
                    };
                    timer.Tick += delegate { tick(); };
                    current = tick;
                    timer.Start();
                };
                if (steps.Length > 0) schedule();
                try
                {
                    start();
                    while (next < steps.Length && failure == null && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        current();
                        Thread.Sleep(10);
                    }
                    if (failure == null && next < steps.Length) failure = new TimeoutException("UI step " + next + " never became ready");
                }
                catch (Exception e)
                {
                    failure = failure ?? e;
                }
                timers.ForEach(t => t.Dispose());
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!ui.Join(TimeSpan.FromSeconds(45))) throw new TimeoutException("the forms were still running after the last step");
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static (Func<bool>, Action) Step(Action act)
        {
            return (() => true, act);
        }

        public static (Func<bool>, Action) When<T>(Action<T> act) where T : Form
        {
            return When(typeof(T), f => act((T)f));
        }

        /// <summary>Acts on the form of this type once it shows.</summary>
        public static (Func<bool>, Action) When(Type form, Action<Form> act)
        {
            return (() => Open(form) != null, () => act(Open(form)));
        }

        /// <summary>The main window as Server.Main opens it after the splash, logged in as admin.</summary>
        public static void AsAdmin(Action<FormCustomer> opened, params (Func<bool>, Action)[] steps)
        {
            FormCustomer main = null;
            Drive(() => { main = new FormCustomer(); opened(main); main.Show(); },
                new[] { LogIn("") }.Concat(steps).Concat(new[] { Step(() => main.Close()) }).ToArray());
        }

        /// <summary>Closes the message box that is showing and keeps its text.</summary>
        public static (Func<bool>, Action) Message(List<string> shown)
        {
            return (() => MessageBox() != null, () =>
            {
                Form box = MessageBox();
                shown.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                box.Close();
            });
        }

        /// <summary>Logs in on the Login dialog that the main window shows.</summary>
        public static (Func<bool>, Action) LogIn(string password)
        {
            return When<Login>(login =>
            {
                Get<TextBox>(login, "textBox_password").Text = password;
                Click(login, "button_ok");
            });
        }

        public static T Open<T>() where T : Form
        {
            return (T)Open(typeof(T));
        }

        static Form Open(Type form)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType() == form && f.Visible);
        }

        public static DataGridView Grid(Form form)
        {
            return Get<DataGridView>(form, "dataGridView1");
        }

        static Form MessageBox()
        {
            return Open(typeof(System.Windows.Forms.MessageBox).GetNestedType("MessageBoxForm", System.Reflection.BindingFlags.NonPublic));
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Click(Control root, string button)
        {
            Get<Button>(root, button).PerformClick();
        }

        public static void Menu(FormCustomer main, string item)
        {
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>())
                .Single(i => i.Name == item).PerformClick();
        }

        /// <summary>Raises a protected event method (OnClick, OnCellClick, ...) as the control would on a click.</summary>
        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            control.GetType().GetMethod(onEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        /// <summary>The grid's rows (without the new-row line) as the text of one column.</summary>
        public static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        /// <summary>Selects the tree node with this text, at any depth.</summary>
        public static void Select(TreeView tree, string text)
        {
            Func<TreeNodeCollection, TreeNode> find = null;
            find = nodes => nodes.Cast<TreeNode>().Select(n => n.Text == text ? n : find(n.Nodes)).FirstOrDefault(n => n != null);
            tree.SelectedNode = find(tree.Nodes);
        }
    }
}
