/*
 * Drives the real frm_Main through its private controls, which it reaches by reflection through
 * Field and Raise, while Dialogs.Run closes each modal box and returns its text for the
 * assertions. Each test opens the form with Start, which first empties the Config folder beside
 * the executable and writes the given names into it as empty files, so every test begins from a
 * known list. Export and import go through batch files in Command that call netsh, so those tests
 * reset StubMachine and compare the tool's files with StubMachine.Netsh dumps. All tests share
 * these folders and the machine state, which is why Dialogs.cs turns off parallel test runs.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravafen.IPswitch;
using Xunit;
using static IPSwitch.Tests.Dialogs;

namespace IPSwitch.Tests
{
    public class ConfigToolTests
    {
        /// <summary>
        /// Each file in this folder is one saved configuration, and its file name is what the list
        /// shows.
        /// </summary>
        static readonly string ConfigDir = Path.Combine(Application.StartupPath, "Config");

        /// <summary>Leaves exactly the given saved configurations in Config, then starts the tool.</summary>
        static frm_Main Start(params string[] saved)
        {
            Directory.CreateDirectory(ConfigDir);
            // Every old file is deleted so that no earlier test's configuration shows up in the
            // list; the new files can stay empty because only their names are listed.
            foreach (string f in Directory.GetFiles(ConfigDir)) File.Delete(f);
            foreach (string name in saved) File.WriteAllText(Path.Combine(ConfigDir, name), "");
            var form = new frm_Main();
            // Show creates the handle and raises Load, so the form's startup work is done before
            // the test inspects anything.
            form.Show();
            return form;
        }

        static string[] Listed(frm_Main form)
        {
            // Sorted, so the assertions do not depend on the order in which the form adds the
            // names.
            return Field<ListBox>(form, "lbx_ExistIPConfig").Items.Cast<string>().OrderBy(s => s).ToArray();
        }

        [Fact]
        public void StartCreatesFoldersAndBatchFilesAndListsSavedConfigurations()
        {
            string commandDir = Path.Combine(Application.StartupPath, "Command");
            // Deleted first, so that the assertions below prove the start writes the batch files
            // instead of finding old ones.
            if (Directory.Exists(commandDir)) Directory.Delete(commandDir, true);
            using (var form = Start("home", "office"))
            {
                Assert.Equal("@netsh -f %1", File.ReadAllText(Path.Combine(commandDir, "imp.bat")));
                Assert.Equal("@netsh interface dump>%1", File.ReadAllText(Path.Combine(commandDir, "exp.bat")));
                Assert.Equal(new[] { "home", "office" }, Listed(form));
                // The first saved name is expected to be selected right after start.
                Assert.Equal(0, Field<ListBox>(form, "lbx_ExistIPConfig").SelectedIndex);
            }
        }

        [Fact]
        public void DeleteRemovesTheChosenFileAndNeedsAChoice()
        {
            using (var form = Start("home", "office"))
            {
                var list = Field<ListBox>(form, "lbx_ExistIPConfig");
                list.SelectedItem = "office";
                var shown = Run(() => Field<Button>(form, "btn_DelCurConfig").PerformClick());
                Assert.Equal(new[] { "office被成功删除！" }, shown);
                Assert.False(File.Exists(Path.Combine(ConfigDir, "office")));
                Assert.Equal(new[] { "home" }, Listed(form));

                // With no selection, delete must refuse with a message and leave home on disk.
                list.SelectedIndex = -1;
                shown = Run(() => Field<Button>(form, "btn_DelCurConfig").PerformClick());
                Assert.Equal(new[] { "对不起，没有选择配置，不能删除！请先选择一项配置再删除。" }, shown);
                Assert.True(File.Exists(Path.Combine(ConfigDir, "home")));
            }
        }

        [Fact]
        public void TypingAForbiddenLastCharacterIsRefusedAndRemoved()
        {
            using (var form = Start())
            {
                var box = Field<TextBox>(form, "txt_FileName");
                // Setting Text raises TextChanged as typing would; the form is expected to report
                // the ? and drop it, turning home? into home.
                var shown = Run(() => box.Text = "home?");
                Assert.Equal(new[] { "配置名称不能包含\"?\"" }, shown);
                Assert.Equal("home", box.Text);
            }
        }

        [Fact]
        public void ExportNeedsANameAndImportNeedsAChosenConfiguration()
        {
            using (var form = Start())
            {
                Assert.Equal(new[] { "请输入配置名" }, Run(() => Field<Button>(form, "btn_expCurConfig").PerformClick()));
                Assert.Equal(new[] { "对不起，暂时没有配置，不能导入！" }, Run(() => Field<Button>(form, "btn_impCurConfig").PerformClick()));
            }
            using (var form = Start("home"))
            {
                // Clears the selection that start makes, so that the message for configurations
                // that exist with none chosen is tested, not the one for an empty list.
                Field<ListBox>(form, "lbx_ExistIPConfig").SelectedIndex = -1;
                Assert.Equal(new[] { "对不起，没有选择配置，不能导入！请先选择一项配置再导入。" }, Run(() => Field<Button>(form, "btn_impCurConfig").PerformClick()));
            }
        }

        [Fact]
        public void AboutFromMenuAndTrayMenuAndTrayDoubleClickRestores()
        {
            using (var form = Start())
            {
                var about = Run(() => Field<ToolStripMenuItem>(form, "mi_1_About").PerformClick());
                about.AddRange(Run(() => Field<ToolStripMenuItem>(form, "cms_About").PerformClick()));
                // Both menu items open the about box, so two texts with that opening are expected.
                Assert.Equal(2, about.Count(s => s.StartsWith("本程序将完成以下几个功能")));

                form.WindowState = FormWindowState.Minimized;
                // NotifyIcon has no public way to raise a double click, so its non-public
                // OnMouseDoubleClick is invoked instead.
                Raise(Field<NotifyIcon>(form, "notifyIcon1"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        [Fact]
        public void ExportWritesTheNetshDumpIntoConfigAndListsIt()
        {
            // Resets the stub machine before the export reads it, so the address checked below is
            // the expected one.
            StubMachine.Reset();
            using (var form = Start())
            {
                Field<TextBox>(form, "txt_FileName").Text = "exported";
                var shown = Run(() => Field<Button>(form, "btn_expCurConfig").PerformClick());
                Assert.Equal(new[] { "配置成功导出为:exported" }, shown);
                Assert.Equal(new[] { "exported" }, Listed(form));
                string saved = File.ReadAllText(Path.Combine(ConfigDir, "exported"));
                Assert.Contains("set address name=\"本地连接\" source=static addr=192.168.1.20", saved);
                // The exported file must equal a dump taken directly, character for character.
                Assert.Equal(StubMachine.Netsh("interface dump"), saved);

                // A batch file that cannot be started (2: not found) is a failure.
                File.Delete(Path.Combine(Application.StartupPath, "Command", "exp.bat"));
                Field<TextBox>(form, "txt_FileName").Text = "again";
                Assert.Equal(new[] { "导出失败！错误代码：2" }, Run(() => Field<Button>(form, "btn_expCurConfig").PerformClick()));
            }
        }

        [Fact]
        public void ImportRestoresTheSavedSettingsAfterTheyChanged()
        {
            StubMachine.Reset();
            string saved = StubMachine.Netsh("interface dump");
            string changed = Path.Combine(Path.GetTempPath(), "changed.txt");
            // Applies an altered copy of the dump, and the next assertion proves the settings now
            // differ, so the import has something to restore.
            File.WriteAllText(changed, saved.Replace("192.168.1.20", "10.1.2.3").Replace("source=dhcp\n", "source=static addr=10.9.9.9 mask=255.0.0.0\n"));
            StubMachine.Netsh("-f \"" + changed + "\"");
            Assert.NotEqual(saved, StubMachine.Netsh("interface dump"));

            using (var form = Start("home"))
            {
                // Written after start, because start writes only empty files.
                File.WriteAllText(Path.Combine(ConfigDir, "home"), saved);
                var shown = Run(() => Field<Button>(form, "btn_impCurConfig").PerformClick());
                Assert.Equal(new[] { "导入home成功" }, shown);
                // The batch file runs without the tool waiting for it.
                WaitFor(() => StubMachine.Netsh("interface dump") == saved, 10000);
                // WaitFor's result is not checked; on a timeout, this assertion shows the
                // difference.
                Assert.Equal(saved, StubMachine.Netsh("interface dump"));

                File.Delete(Path.Combine(Application.StartupPath, "Command", "imp.bat"));
                // With imp.bat gone, the batch file cannot be started, so code 2 is expected.
                Assert.Equal(new[] { "导入失败！错误代码：2" }, Run(() => Field<Button>(form, "btn_impCurConfig").PerformClick()));
            }
        }

        [Fact]
        public void QuitFromMenuAndTrayMenuEndsTheProgram()
        {
            foreach (string item in new[] { "mi_0_Quit", "cms_Quit" })
            {
                // Application.Exit ends the message loop of its thread, so each run gets its own.
                bool ended = false;
                var thread = new System.Threading.Thread(() =>
                {
                    var form = Start();
                    // Queued with BeginInvoke so the click runs inside the message loop that
                    // Application.Run starts next; clicking earlier would leave no loop for the
                    // quit to end.
                    form.BeginInvoke((MethodInvoker)(() => Field<ToolStripMenuItem>(form, item).PerformClick()));
                    Application.Run(form);
                    // Set only once Run has returned, that is after the loop ended, and true only
                    // if the form was disposed.
                    ended = form.IsDisposed;
                });
                thread.Start();
                // Join's timeout keeps a quit that never ends the loop from hanging the whole test
                // run.
                Assert.True(thread.Join(10000) && ended, item);
            }
        }
    }
}
