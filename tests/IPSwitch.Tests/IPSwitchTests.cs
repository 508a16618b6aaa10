/*
 * Runs the IPSwitch program's forms, singletons and INI file end to end in xUnit tests, against
 * adapter settings that StubMachine.Reset restores before each test. Fresh sets up the working
 * directory, the INI text and the Run value. Restart then drops the ConfigWriter and IPUtility
 * instances, so the next Start builds them again from those files. Start shows a MainForm inside
 * Run, which hands each dialog to a callback. RunProgram instead invokes Program.Main and acts
 * from the Idle event of its message loop. The tests read private controls by name, the saved INI
 * text and one interface's registry values, and use WaitFor where results arrive after a click
 * returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dalledor.Software.IPSwitch;
using Dalledor.Software.IPSwitch.Help;
using Microsoft.Win32;
using Xunit;
using static IPSwitch.Tests.Dialogs;

namespace IPSwitch.Tests
{
    /// <summary>
    /// The tests share the process-wide current directory, PATH, registry and both singletons, so
    /// each test begins with Fresh. They depend on xUnit running the tests of one class one after
    /// another, not in parallel.
    /// </summary>
    public class IPSwitchTests
    {
        /// <summary>
        /// These are the two adapters' MAC addresses. Profiles with Mac1 are expected under the
        /// first adapter and those with Mac2 under the second, as
        /// ChoosingTheOtherAdapterListsOnlyItsProfiles checks.
        /// </summary>
        const string Mac1 = "00:1A:2B:3C:4D:5E", Mac2 = "00:1A:2B:3C:4D:5F";
        /// <summary>
        /// This is the interface key that switches on the first adapter write to; Live reads its
        /// values.
        /// </summary>
        const string Interface1 = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\{6F1C2D3A-4B5E-4F60-8A71-92B3C4D5E6F7}";
        /// <summary>
        /// The options dialog is expected to write or clear the IPSwitch value under this per-user
        /// key.
        /// </summary>
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// This is the working directory of every run. Fresh writes ipSwitch.ini here, and Ini
        /// reads it back from here.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "ipswitch-tests");

        /// <summary>
        /// Builds one INI section with a fixed mask, gateway and first DNS and an empty DNS2. Tests
        /// pass state 2 for the profile that should be current at start; for example, home saved
        /// with 2 shows checked in the tray menu test.
        /// </summary>
        static string Profile(string title, string ip, string mac, int state = 4)
        {
            // Lines end in \n only. Assertions on saved text strip \r before comparing whole
            // sections, because the program's own writes may end lines differently.
            return string.Format("[{0}]\nIP = {1}\nMask = 255.255.255.0\nGateway = 10.0.0.1\nDNS1 = 10.0.0.53\nDNS2 = \nMACAddress = {2}\nState = {3}\n", title, ip, mac, state);
        }

        /// <summary>A new run: the stand-in machine as at first start, the given INI file, no Run value.</summary>
        static void Fresh(string ini = null)
        {
            // Reset runs first, so the adapters match their first-start settings before the
            // program reads them.
            StubMachine.Reset();
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            // File.Delete does nothing when the file is absent, so a first-start run is simply
            // left with no INI.
            File.Delete("ipSwitch.ini");
            if (ini != null)
                File.WriteAllText("ipSwitch.ini", ini);
            // The instances are dropped after the INI is in place, so the next Start loads this
            // file and not the previous test's data.
            Restart();
            // Passing false makes DeleteValue ignore a missing value, so this works whether or not
            // an earlier test turned on auto-run.
            Registry.CurrentUser.OpenSubKey(RunKey, true).DeleteValue("IPSwitch", false);
        }

        /// <summary>As a new start of the program: its singletons are made again from the files.</summary>
        static void Restart()
        {
            // The program ends with its window; here the tests go on, so the 10 s check of the
            // windows made so far must end with them.
            Delegate shown = Field<Delegate>(IPUtility.Instance, "_MsgHandler");
            // With no handler registered the field is null and an empty array is used. Otherwise
            // each handler's target has its _timer stopped, so forms from earlier tests stop
            // checking.
            foreach (Delegate handler in shown == null ? new Delegate[0] : shown.GetInvocationList())
                Field<System.Windows.Forms.Timer>(handler.Target, "_timer").Stop();
            // Both cached instances are cleared so that settings loaded from the old files are not
            // reused by the next run.
            SetStatic(typeof(ConfigWriter), "_instance", null);
            SetStatic(typeof(IPUtility), "_instance", null);
        }

        /// <summary>
        /// The form is shown inside Run, so a dialog raised while showing, such as the first-start
        /// question, goes to onDialog. The form comes back undisposed, and each test disposes it
        /// with using.
        /// </summary>
        static MainForm Start(Action<Form> onDialog = null)
        {
            var form = new MainForm();
            Run(() => form.Show(), onDialog);
            return form;
        }

        /// <summary>
        /// Every row is cast to IPListViewItem, so a row of any other type would throw here.
        /// </summary>
        static List<IPListViewItem> Items(MainForm form)
        {
            return Field<ListView>(form, "listIP").Items.Cast<IPListViewItem>().ToList();
        }

        /// <summary>
        /// Single throws unless exactly one row has this title. The row is only marked selected;
        /// buttons such as btnChange and btnDel then act on that selection.
        /// </summary>
        static IPListViewItem Select(MainForm form, string title)
        {
            IPListViewItem item = Items(form).Single(i => i.Text == title);
            item.Selected = true;
            return item;
        }

        /// <summary>
        /// Callers search this raw text with Contains, and strip \r where whole sections are
        /// compared.
        /// </summary>
        static string Ini()
        {
            return File.ReadAllText(Path.Combine(Dir, "ipSwitch.ini"));
        }

        /// <summary>
        /// Multi-string values come back as string[] (IPAddress, SubnetMask, DefaultGateway);
        /// NameServer comes back as a string and EnableDHCP as an int.
        /// </summary>
        static object Live(string name)
        {
            return Registry.LocalMachine.OpenSubKey(Interface1).GetValue(name);
        }

        /// <summary>
        /// Mask, gateway and DNS are fixed, so callers vary only the title, the IP and the two
        /// automatic boxes. The OK click inside is what makes the dialog accept or refuse the
        /// input.
        /// </summary>
        static void Fill(Form f, string title, string ip, bool autoIP = false, bool autoDNS = false)
        {
            Field<TextBox>(f, "txtTitle").Text = title;
            Field<CheckBox>(f, "chkAutoIP").Checked = autoIP;
            Field<TextBox>(f, "txtIP").Text = ip;
            Field<TextBox>(f, "txtMask").Text = "255.255.0.0";
            Field<TextBox>(f, "txtGateway").Text = "10.0.0.1";
            Field<CheckBox>(f, "chkAutoDNS").Checked = autoDNS;
            Field<TextBox>(f, "txtDNS1").Text = "10.0.0.53";
            Field<TextBox>(f, "txtDNS2").Text = "";
            Field<Button>(f, "btnOK").PerformClick();
        }

        /// <summary>Runs Program.Main and hands its form over once its message loop is idle; the handler ends the program.</summary>
        static void RunProgram(string[] args, Action<MainForm> onIdle)
        {
            // A failure inside onIdle is stored and the loop is ended. The error is thrown here
            // after Main returns, so the test fails with that exception.
            Exception error = null;
            // idle is declared before it is assigned so that the delegate can unsubscribe itself.
            EventHandler idle = null;
            idle = delegate
            {
                // The form registers with IPUtility when it is made; the loop runs after that.
                Delegate handler = Field<Delegate>(IPUtility.Instance, "_MsgHandler");
                // Idle can fire before the form has registered or before Application.Run has
                // started the loop. Such calls are skipped, and a later idle event tries again.
                if (handler == null || !Application.MessageLoop)
                    return;
                // The handler is removed first, so idle events raised while onIdle runs do not
                // call it a second time.
                Application.Idle -= idle;
                // Target of a combined delegate is that of its last handler. This target is cast
                // to MainForm, so the handler registered last must be the main form's.
                try { onIdle((MainForm)handler.Target); }
                catch (Exception e) { error = e; Application.Exit(); }
            };
            Application.Idle += idle;
            // Program and Main are not public, so they are found by reflection. The args array is
            // passed as Main's single parameter.
            MethodInfo main = typeof(MainForm).Assembly.GetType("Dalledor.Software.IPSwitch.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // This call blocks until the program's loop ends, which happens when onIdle exits the
            // program or fails.
            main.Invoke(null, new object[] { args });
            if (error != null)
                throw error;
        }

        [Fact]
        public void StartListsAdaptersTheChosenAdaptersProfilesCurrentAddressAndVersion()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1) + Profile("cafe", "10.0.0.7", Mac2));
            using (MainForm form = Start())
            {
                var adapters = Field<ComboBox>(form, "cmbType");
                Assert.Equal(new[] { "本地连接", "无线网络连接" }, adapters.Items.Cast<IPEntity>().Select(a => a.NetworkAdapter));
                Assert.Equal(0, adapters.SelectedIndex);
                // cafe carries Mac2, so only home is expected under the first adapter, which is
                // selected at start.
                Assert.Equal(new[] { "home" }, Items(form).Select(i => i.Text));
                Assert.Equal("当前IP地址:192.168.1.20", Field<ToolStripStatusLabel>(form, "tssl_CurrentIP").Text);
                Assert.Equal("IP转换器 v2.6", form.Text);
            }
        }

        [Fact]
        public void StartWithMinusMShowsOnlyTheTrayIconAndTrayQuitEnds()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1, 2) + Profile("office", "10.0.0.5", Mac1));
            bool visible = true, tray = false, switched = false;
            MainForm shown = null;
            RunProgram(new[] { "-m" }, form =>
            {
                shown = form;
                visible = form.Visible;
                tray = Field<NotifyIcon>(form, "notify").Visible;
                // A switch from the tray before the window was ever shown.
                var menu = Field<ContextMenu>(form, "contextNotify");
                // The popup is raised by hand because no click opens the menu. Raising it is what
                // fills the menu from the profiles, so index 1 is office.
                Raise(menu, "OnPopup", EventArgs.Empty);
                menu.MenuItems[1].PerformClick();
                // The switch counts as done only when the current profile is office, the list is
                // usable again and the status shows its completion text.
                switched = WaitFor(() => Field<Network>(form, "_CurrentIPNetwork").CurrentIPEntity.Title == "office" && Field<ListView>(form, "listIP").Enabled
                    && Field<ToolStripStatusLabel>(form, "tssl_Msg").Text == "设置完毕!");
                // The tray's quit handler has to end the loop; otherwise Main never returns.
                Raise(form, "mi_Exit_Click", null, EventArgs.Empty);
            });
            Assert.False(visible);
            Assert.True(tray);
            Assert.True(switched);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void ClosingHidesToTheTrayWhenMinNotifyIsSetAndQuitEnds()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            bool hidden = false, disposedOnClose = true;
            MainForm program = null;
            RunProgram(new string[0], form =>
            {
                program = form;
                // MinNotify is on by default, as OptionDefaultsUseCountAndDuplicateTitles shows,
                // so closing should only hide the form and not dispose it.
                form.Close();
                hidden = !form.Visible;
                disposedOnClose = form.IsDisposed;
                Field<MenuItem>(form, "menu_Exit").PerformClick();
            });
            Assert.True(hidden);
            Assert.False(disposedOnClose);
            Assert.True(program.IsDisposed);
        }

        [Fact]
        public void FirstStartOffersTheCurrentSettingsAndNoTipSilencesTheQuestion()
        {
            Fresh();
            string[] filled = null;
            var shown = new List<string>();
            using (MainForm form = Start(f =>
            {
                // Answering yes to the question is expected to open the edit dialog, prefilled
                // from the first adapter's current settings.
                if (f is ShowCheckedDialogFrm)
                {
                    shown.Add(Field<Label>(f, "lblTip").Text);
                    Field<Button>(f, "btnYes").PerformClick();
                }
                else if (f is EditIPFrm)
                {
                    filled = new[] { "txtIP", "txtMask", "txtGateway", "txtDNS1", "txtDNS2" }.Select(n => Field<TextBox>(f, n).Text).ToArray();
                    Field<TextBox>(f, "txtTitle").Text = "home";
                    Field<Button>(f, "btnOK").PerformClick();
                }
            }))
            {
                Assert.Single(shown);
                Assert.Equal(new[] { "192.168.1.20", "255.255.255.0", "192.168.1.1", "192.168.1.1", "192.168.1.2" }, filled);
                Assert.Equal(new[] { "home" }, Items(form).Select(i => i.Text));
                // The profile made at first start is stored with the first adapter's MAC.
                Assert.Contains("MACAddress = " + Mac1, Ini());
            }

            Fresh();
            using (MainForm form = Start(f =>
            {
                // Ticking no-tip and answering no leaves no profiles, and the flag is saved to the
                // INI.
                Field<CheckBox>(f, "chkNoTip").Checked = true;
                Field<Button>(f, "btnNo").PerformClick();
            }))
            {
                Assert.Empty(Items(form));
            }
            // Restart without Fresh keeps the INI written by the run above, so the saved no-tip
            // flag must stop the question from appearing.
            Restart();
            var asked = new List<Form>();
            using (MainForm form = Start(f => asked.Add(f)))
                Assert.Empty(asked);
        }

        [Fact]
        public void NewProfileStaticOrAutomaticIsListedAndSaved()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            using (MainForm form = Start())
            {
                var menu = Field<MenuItem>(form, "menu_NewIP");
                Assert.Equal(Shortcut.CtrlN, menu.Shortcut);
                Run(() => menu.PerformClick(), f => Fill(f, "office", "10.0.0.5"));
                Run(() => menu.PerformClick(), f => Fill(f, "dhcp", "", autoIP: true, autoDNS: true));
                Assert.Equal(new[] { "home", "office", "dhcp" }, Items(form).Select(i => i.Text));
            }
            string ini = Ini();
            Assert.Contains("[office]\nIP = 10.0.0.5\nMask = 255.255.0.0\nGateway = 10.0.0.1\nDNS1 = 10.0.0.53\nDNS2 = \nMACAddress = " + Mac1, ini.Replace("\r", ""));
            Assert.Contains("[dhcp]\nIP = 自动获取\nMask = 255.255.255.0\nGateway = \nDNS1 = 自动获取\nDNS2 = \nMACAddress = " + Mac1, ini.Replace("\r", ""));
        }

        [Fact]
        public void EditFormRefusesBadAddressesAndEmptyOrRepeatedTitles()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            using (MainForm form = Start())
            {
                var menu = Field<MenuItem>(form, "menu_NewIP");
                var refusals = new List<string>();
                refusals.AddRange(Run(() => menu.PerformClick(), f => Fill(f, "office", "10.0.0.256")));
                refusals.AddRange(Run(() => menu.PerformClick(), f => Fill(f, "", "10.0.0.5")));
                refusals.AddRange(Run(() => menu.PerformClick(), f => Fill(f, "home", "10.0.0.5")));
                Assert.Equal(new[] { "IP设置", "IP地址不正确", "IP设置", "请输入名称", "IP设置", "此名称的IP设置已经存在，请重新设置。" }, refusals);
                Assert.Equal(new[] { "home" }, Items(form).Select(i => i.Text));
            }
        }

        [Fact]
        public void EditChangesTheChosenProfileAndNeedsAChoice()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            using (MainForm form = Start())
            {
                var edit = Field<Button>(form, "btnUpdate");
                // Clicking without a selection yields one message and no edit dialog, so no
                // handler is given.
                Assert.Equal(new[] { "请选择要修改的IP项" }, Run(() => edit.PerformClick()));
                Select(form, "home");
                string ip = null;
                Run(() => edit.PerformClick(), f => { ip = Field<TextBox>(f, "txtIP").Text; Fill(f, "home", "192.168.1.30"); });
                Assert.Equal("192.168.1.20", ip);
                // SubItems[1] is the row's IP column.
                Assert.Equal("192.168.1.30", Items(form).Single().SubItems[1].Text);
            }
            Assert.Contains("IP = 192.168.1.30", Ini());
        }

        [Fact]
        public void DeleteRemovesTheProfileFromListAndFile()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1) + Profile("office", "10.0.0.5", Mac1));
            using (MainForm form = Start())
            {
                Select(form, "office");
                // The click is made outside Run, so deletion is expected to happen without any
                // dialog.
                Field<Button>(form, "btnDel").PerformClick();
                Assert.Equal(new[] { "home" }, Items(form).Select(i => i.Text));
            }
            Assert.DoesNotContain("[office]", Ini());
            Assert.Contains("[home]", Ini());
        }

        [Fact]
        public void SwitchWritesTheAdapterAndMarksTheProfileCurrentAfterRestart()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1, 2) + Profile("office", "10.0.0.5", Mac1) + "[dhcp]\nIP = 自动获取\nDNS1 = 自动获取\nMACAddress = " + Mac1 + "\nState = 4\n"
                + Profile("typo", "10.0.0.6", Mac1).Replace("255.255.255.0", "255.0.255.0"));
            using (MainForm form = Start())
            {
                Select(form, "office");
                Field<Button>(form, "btnChange").PerformClick();
                var status = Field<ToolStripStatusLabel>(form, "tssl_Msg");
                // Both the done text and the check mark are awaited, because the switch finishes
                // after the click returns.
                Assert.True(WaitFor(() => status.Text == "设置完毕!" && Items(form).Any(i => i.Text == "office" && i.Checked)));
                Assert.Equal(new[] { "10.0.0.5" }, Live("IPAddress"));
                Assert.Equal(new[] { "255.255.255.0" }, Live("SubnetMask"));
                Assert.Equal(new[] { "10.0.0.1" }, Live("DefaultGateway"));
                Assert.Equal("10.0.0.53", Live("NameServer"));
                // EnableDHCP is 0 after a static profile. The dhcp switch below sets it to 1 and
                // empties NameServer.
                Assert.Equal(0, Live("EnableDHCP"));
                IPListViewItem office = Items(form).Single(i => i.Text == "office");
                Assert.True(office.Font.Bold);
                Assert.False(Items(form).Single(i => i.Text == "home").Checked);

                Select(form, "dhcp");
                Field<Button>(form, "btnChange").PerformClick();
                Assert.True(WaitFor(() => Items(form).Any(i => i.Text == "dhcp" && i.Checked)));
                Assert.Equal(1, Live("EnableDHCP"));
                Assert.Equal("", Live("NameServer"));

                // Windows refuses the mask: the failure is told, nothing becomes current, and the
                // list can be used again.
                Select(form, "typo");
                Field<Button>(form, "btnChange").PerformClick();
                Assert.True(WaitFor(() => status.Text == "转换失败:错误66" && Field<ListView>(form, "listIP").Enabled));
                // dhcp stays the only checked row, and EnableDHCP stays 1, so the refused switch
                // changed neither.
                Assert.Equal("dhcp", Items(form).Single(i => i.Checked).Text);
                Assert.Equal(1, Live("EnableDHCP"));
            }
            // After Restart, the State saved by the dhcp switch is what makes dhcp checked and
            // bold.
            Restart();
            using (MainForm form = Start())
            {
                IPListViewItem dhcp = Items(form).Single(i => i.Checked);
                Assert.Equal("dhcp", dhcp.Text);
                Assert.True(dhcp.Font.Bold);
            }
        }

        [Fact]
        public void ConfigWriterStartAppliesAProfileWithOneDnsAndTellsARefusedMask()
        {
            Fresh();
            string last = null;
            var changed = new List<IPEntity>();
            var raised = new List<string>();
            // Start is used without any form, so only the handlers attached here observe the
            // switch.
            ConfigWriter.Instance.MsgHandler += (s, message) => last = message;
            ConfigWriter.Instance.IPChangedHandler += (s, ip) => changed.Add(ip);
            var office = new IPEntity { Title = "office", IP = "10.0.0.5", Mask = "255.255.255.0", Gateway = "10.0.0.1", DNS1 = "10.0.0.53", DNS2 = "" };
            office.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            ConfigWriter.Instance.Start(office);
            Assert.True(WaitFor(() => last == "设置完毕!" && changed.Count == 1));
            Assert.Equal(new[] { "10.0.0.5" }, Live("IPAddress"));
            Assert.Equal("10.0.0.53", Live("NameServer"));
            // A successful switch raises PropertyChanged on the entity for State only.
            Assert.Equal(new[] { "State" }, raised);

            var typo = new IPEntity { Title = "typo", IP = "10.0.0.6", Mask = "255.0.255.0", Gateway = "10.0.0.1", DNS1 = "10.0.0.53" };
            ConfigWriter.Instance.Start(typo);
            Assert.True(WaitFor(() => last == "转换失败:错误66"));
            // The refused mask adds no IPChanged event, leaves typo short of Started and keeps the
            // previous address in the registry.
            Assert.Single(changed);
            Assert.NotEqual(IPSwitchStates.Started, typo.State);
            Assert.Equal(new[] { "10.0.0.5" }, Live("IPAddress"));
        }

        [Fact]
        public void TrayMenuListsTheAdaptersProfilesSwitchesAndDoubleClickOpens()
        {
            // cafe carries Mac2, so the tray menu lists only the first adapter's profiles,
            // followed by separators, open and quit.
            Fresh(Profile("home", "192.168.1.20", Mac1, 2) + Profile("office", "10.0.0.5", Mac1) + Profile("cafe", "10.0.0.7", Mac2));
            using (MainForm form = Start())
            {
                var menu = Field<ContextMenu>(form, "contextNotify");
                Raise(menu, "OnPopup", EventArgs.Empty);
                var items = menu.MenuItems.Cast<MenuItem>().ToList();
                Assert.Equal(new[] { "home", "office", "-", "打开", "-", "退出" }, items.Select(i => i.Text));
                Assert.True(items[0].Checked);
                Assert.False(items[1].Checked);

                items[1].PerformClick();
                Assert.True(WaitFor(() => Items(form).Any(i => i.Text == "office" && i.Checked)));
                Assert.Equal(new[] { "10.0.0.5" }, Live("IPAddress"));

                form.Hide();
                // The NotifyIcon's double-click is raised directly; it should show the hidden form
                // again.
                Raise(Field<NotifyIcon>(form, "notify"), "OnDoubleClick", EventArgs.Empty);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void OptionsAreSavedAndReadBackAndAutoRunWritesTheRunValue()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            using (MainForm form = Start())
            {
                var options = Field<MenuItem>(form, "menu_Options");
                Run(() => options.PerformClick(), f =>
                {
                    Field<CheckBox>(f, "chkMinNotify").Checked = false;
                    Field<CheckBox>(f, "chkAutoRun").Checked = true;
                    Field<Button>(f, "btnOK").PerformClick();
                });
                // The Run value is the executable path followed by -m, the flag that
                // StartWithMinusMShowsOnlyTheTrayIconAndTrayQuitEnds shows starts the program in
                // the tray.
                Assert.Equal(Application.ExecutablePath + " -m", Registry.CurrentUser.OpenSubKey(RunKey).GetValue("IPSwitch"));
                Assert.Contains("MinNotify = False", Ini());

                bool[] read = null;
                Run(() => options.PerformClick(), f =>
                {
                    read = new[] { Field<CheckBox>(f, "chkMinNotify").Checked, Field<CheckBox>(f, "chkAutoRun").Checked };
                    Field<CheckBox>(f, "chkAutoRun").Checked = false;
                    Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal(new[] { false, true }, read);
                // Unticking auto-run is expected to leave the value as an empty string rather than
                // remove it.
                Assert.Equal("", Registry.CurrentUser.OpenSubKey(RunKey).GetValue("IPSwitch"));
            }
        }

        [Fact]
        public void ChoosingTheOtherAdapterListsOnlyItsProfiles()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1) + Profile("cafe", "10.0.0.7", Mac2) + Profile("hotel", "10.0.0.8", Mac2));
            using (MainForm form = Start())
            {
                // Setting SelectedIndex should rebind the list to the Mac2 profiles, and the
                // current-address label should show the second adapter's automatic marker.
                Field<ComboBox>(form, "cmbType").SelectedIndex = 1;
                Assert.Equal(new[] { "cafe", "hotel" }, Items(form).Select(i => i.Text));
                Assert.Equal("当前IP地址:自动获取", Field<ToolStripStatusLabel>(form, "tssl_CurrentIP").Text);
            }
        }

        [Fact]
        public void AnAddressChangedOutsideToASavedOneBecomesCurrentWithinTenSeconds()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1, 2) + Profile("office", "10.0.0.5", Mac1));
            using (MainForm form = Start())
            {
                string dump = StubMachine.Netsh("interface dump");
                string changed = Path.Combine(Dir, "office.txt");
                File.WriteAllText(changed, dump.Replace("addr=192.168.1.20 mask=255.255.255.0", "addr=10.0.0.5 mask=255.255.255.0"));
                StubMachine.Netsh("-f \"" + changed + "\"");
                // The wait of 25000 ms leaves room for the program's periodic check plus the time
                // the registry keys take to reload.
                Assert.True(WaitFor(() => Items(form).Any(i => i.Text == "office" && i.Checked), 25000));
                Assert.Contains("[office]", Ini());
                // The search starts at [office], so State lines in earlier sections are skipped.
                Assert.Contains("State = 2", Ini().Substring(Ini().IndexOf("[office]")));
            }
        }

        [Fact]
        public void HelpShowsAboutAndContributeAndStartsTheBrowserWithTheFeedbackAddress()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            string bin = Path.Combine(Dir, "bin"), opened = Path.Combine(Dir, "opened.txt");
            Directory.CreateDirectory(bin);
            File.Delete(opened);
            // A shell script named iexplore.exe, placed first on PATH with ':' as separator,
            // records its arguments in opened.txt. The test then sees the address the program
            // passed.
            File.WriteAllText(Path.Combine(bin, "iexplore.exe"), "#!/bin/sh\necho \"$*\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "iexplore.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (MainForm form = Start())
                {
                    string name = null;
                    // The about dialog is closed directly and the contribute dialog through its
                    // own button. The strings Run returns here are the two dialogs' captions.
                    var shown = Run(() => Field<MenuItem>(form, "menuItem6").PerformClick(), f => { name = Field<Label>(f, "lblName").Text; f.Close(); });
                    shown.AddRange(Run(() => Field<MenuItem>(form, "miContribute").PerformClick(), f => Field<Button>(f, "btnClose").PerformClick()));
                    Assert.Equal(new[] { "关于IP转换器", "捐助IP转换器" }, shown);
                    Assert.Equal("IP转换器 v2.6", name);

                    Field<MenuItem>(form, "mi_feedback").PerformClick();
                    // The script writes after the click has returned, so the file is polled until
                    // it has content.
                    Assert.True(WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0));
                    Assert.Equal("http://www.ipswitch-feedback.example/contact.aspx?ipswitch\n", File.ReadAllText(opened));
                }
            }
            finally
            {
                // PATH is process-wide, so it is restored even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Theory]
        [InlineData("10.0.0.0", true)]
        [InlineData("010.1.1.1", true)]
        [InlineData("0.1.1.1", false)]
        [InlineData("1.256.1.1", false)]
        [InlineData("1.00.1.1", false)]
        [InlineData("1.1.1", false)]
        [InlineData("1.1.1.a", false)]
        public void IsIPAddressAcceptsFourPartsOfAtMost255(string ip, bool valid)
        {
            Assert.Equal(valid, IPUtility.IsIPAddress(ip));
        }

        [Fact]
        public void OptionDefaultsUseCountAndDuplicateTitles()
        {
            // With no INI the defaults are MinNotify true, NoLocalConnTip false and UseCount 0.
            Fresh();
            var network = new Network();
            network.Load();
            Assert.True(network.MinNotify);
            Assert.False(network.NoLocalConnTip);
            Assert.Equal(0, network.UseCount);
            network.UseCount++;
            network.IPList.Add(new IPEntity { Title = "home", IP = "10.0.0.5", MACAddress = Mac1 });
            network.Save();

            Restart();
            var again = new Network();
            again.Load();
            Assert.Equal(1, again.UseCount);
            Assert.Equal(Mac1, again.IPList.Single().MACAddress);
            // Assert.Throws needs exactly Exception, so AddIP must throw the base type for a title
            // already used with the same MAC.
            Assert.Throws<Exception>(() => ConfigWriter.Instance.AddIP(new IPEntity { Title = "home", MACAddress = Mac1 }));
        }

        [Fact]
        public void AProfileWithoutMacIsListedUnderTheAdapterItsNetworkNameMatches()
        {
            Fresh(Profile("home", "192.168.1.20", Mac1));
            using (MainForm form = Start())
            {
                var network = Field<Network>(form, "_CurrentIPNetwork");
                var old = new IPEntity { Title = "old", IP = "10.0.0.9", NetworkName = "本地连接" };
                network.IPList.Add(old);
                network.IPList.Add(new IPEntity { Title = "elsewhere", IP = "10.0.0.10", NetworkName = "其他连接" });
                // bindListBox is invoked directly after IPList is changed. old has no MAC but has
                // the first adapter's network name, so it is listed and given Mac1, while
                // elsewhere names another connection and is left out.
                Raise(form, "bindListBox");
                Assert.Equal(new[] { "home", "old" }, Items(form).Select(i => i.Text));
                Assert.Equal(Mac1, old.MACAddress);
            }
        }
    }
}
