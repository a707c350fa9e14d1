/*
 * These tests start the program either through Server.Main, invoked by reflection, or by showing
 * FormCustomer directly. Ui.Drive is given a list of steps that react to each form or message as
 * it appears. LogInWith builds that list for a sequence of passwords and returns the main window
 * title, which the tests use to check that the free edition title is set.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SOLROTIA.Tests
{
    /// <summary>The start, log in, the licence check and the customer list.</summary>
    public class StartTests
    {
        /// <summary>
        /// The title prefix expected whenever no valid licence is stored.
        /// </summary>
        const string FreeTitle = "DPS客户管理软件(个人免费版)";

        [Fact]
        public void Main_ShowsTheSplashThenTheMainWindowUnderLogin_AndCancelEndsTheProgram()
        {
            Db.Fresh();
            bool splashHasImage = false;
            Login login = null;
            FormCustomer main = null;
            // Main is non-public and static, so it is invoked by reflection with no arguments; the
            // login form's Owner is the main window.
            Ui.Drive(() => typeof(Server).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null),
                Ui.When<Preflash>(splash => splashHasImage = splash.BackgroundImage != null),
                Ui.When<Login>(l => { login = l; main = (FormCustomer)l.Owner; }),
                Ui.Step(() => Ui.Click(login, "button_cancel")));
            // Main has returned: the program ended with the main window closed.
            Assert.True(splashHasImage);
            Assert.NotNull(main);
            Assert.True(main.IsDisposed);
        }

        /// <summary>Shows the main window, tries each password in turn, and returns its title and the messages shown.</summary>
        static string LogInWith(List<string> messages, params string[] passwords)
        {
            FormCustomer main = null;
            string title = null;
            var steps = new List<(System.Func<bool>, System.Action)>();
            foreach (string password in passwords)
            {
                steps.Add(Ui.LogIn(password));
                // Only non-empty passwords are wrong in these tests, so only they get a message
                // step; ("secret", "") gives LogIn, Message, LogIn and then the final step.
                if (password != "") steps.Add(Ui.Message(messages));
            }
            // The final step reads the title, checks that no Login form is still open, and closes
            // the main window so that Drive can finish.
            steps.Add(Ui.Step(() => { title = main.Text; Assert.Null(Ui.Open<Login>()); main.Close(); }));
            Ui.Drive(() => { main = new FormCustomer(); main.Show(); }, steps.ToArray());
            return title;
        }

        [Fact]
        public void Login_WrongPasswordIsRefusedAndLoginStays_RightOneSetsTheFreeEditionTitle()
        {
            Db.Fresh();
            var messages = new List<string>();
            string title = LogInWith(messages, "secret", "");
            Assert.Equal(new[] { "登录信息有误！密码错误！" }, messages);
            Assert.StartsWith(FreeTitle, title);
            Assert.Equal(Server.SystemName + Server.Curbb, title);
        }

        [Fact]
        public void Licence_ASerialThatIsNotTheCipherOfEditionAndMachineKeepsTheFreeEdition()
        {
            Db.Fresh();
            // The stored serial is just the edition followed by the machine code, not its cipher,
            // so the title stays on the free edition.
            Db.Run("insert into SOLROTIAAbout (版本类型, 机器代码, 序列号) values ('专业版', 'BFEBFBFF000906EA', '专业版BFEBFBFF000906EA')");
            string title = LogInWith(new List<string>(), "");
            Assert.StartsWith(FreeTitle, title);
        }

        [Fact]
        public void CustomerList_AfterLoginShowsEveryCustomerNewestFirstWithItsRegionName()
        {
            Db.Fresh();
            Db.Run("insert into SOLROTIARegion (地区名称, 上级编号) values ('广东', 0)",
                "insert into SOLROTIACustomer (客户姓名, 省市地区) values ('张三', 1)",
                "insert into SOLROTIACustomer (客户姓名, 省市地区) values ('李四', 1)");
            FormCustomer main = null;
            string[] names = null, regions = null;
            Ui.AsAdmin(m => main = m, Ui.Step(() =>
            {
                names = Ui.Column(Ui.Grid(main), "客户姓名");
                regions = Ui.Column(Ui.Grid(main), "地区名称");
            }));
            // 李四 was inserted last and is listed first; both rows show the name of region 1.
            Assert.Equal(new[] { "李四", "张三" }, names);
            Assert.Equal(new[] { "广东", "广东" }, regions);
        }

        [Fact]
        public void MachineCode_IsEmptyWhereTheHostHasNoWmi()
        {
            Assert.Equal("", new Reg().GetCpuID());
        }
    }
}
