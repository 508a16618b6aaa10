/*
 * Saves and restores Windows network interface settings by running netsh through two small batch
 * files kept in a Command folder beside the executable, and keeps each saved configuration as a
 * file in a Config folder. The constructor fills the forbidden-character table, creates both
 * folders and both batch files when they are missing, and then lists the Config folder; this order
 * matters because loadConfigName reads a folder that must already exist. Export passes the quoted
 * target path to exp.bat, which writes a netsh interface dump there, and import passes the
 * selected file to imp.bat, which replays it with netsh -f. After an export or a delete, the list
 * box is rebuilt from the folder's contents rather than updated item by item.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
namespace dravafen.IPswitch
{
    public partial class frm_Main : Form
    {
        /// <summary>
        /// Both folders sit under the executable's directory, not the current working directory, so
        /// saved configurations and batch files stay with the program.
        /// </summary>
        private static string Path_Config = Application.StartupPath + @"\Config";
        private static string Path_Command = Application.StartupPath + @"\Command";
        /// <summary>
        /// The batch files are written only when absent (see verifyFile), so changing the content
        /// strings below has no effect where the files already exist.
        /// </summary>
        private static string File_Command_Imp = Path_Command + @"\imp.bat";
        private static string File_Command_Exp = Path_Command + @"\exp.bat";
        /// <summary>
        /// %1 receives the first argument from ShellExecute, which the handlers wrap in quotes so a
        /// path with spaces stays one argument; exporting "office" dumps into
        /// &lt;startup&gt;\Config\office.
        /// </summary>
        private static string Content_Command_Exp = @"@netsh interface dump>%1";
        /// <summary>
        /// netsh -f runs the given file as a script, so an import replays a dump that exp.bat
        /// produced.
        /// </summary>
        private static string Content_Command_Imp = @"@netsh -f %1";

        public frm_Main()
        {
            // Must run first, because loadConfigName below fills a list box that this call
            // creates.
            InitializeComponent();
            //加载错误字符
            hsErrorString.Add(0, "\"");
            // The keys 0 to 8 are only slots; txt_FileName_TextChanged searches the values alone,
            // so the nine characters themselves are what matter.
            hsErrorString.Add(1, @"\");
            hsErrorString.Add(2, "<");
            hsErrorString.Add(3, ">");
            hsErrorString.Add(4, ":");
            hsErrorString.Add(5, "/");
            hsErrorString.Add(6, "?");
            hsErrorString.Add(7, "*");
            hsErrorString.Add(8, "|");

            //验证文件
            verifyPath(Path_Config);
            // The folders are created before the files because verifyFile opens a FileStream
            // inside Path_Command.
            verifyPath(Path_Command);
            //验证批处理文件
            verifyFile(File_Command_Imp, Content_Command_Imp);
            verifyFile(File_Command_Exp, Content_Command_Exp);

            //加载config目录下的文件
            loadConfigName();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mi_0_Quit_Click(object sender, EventArgs e)
        {
            // The tray menu's Quit also calls this method, so both menus exit through the same
            // path.
            Application.Exit();
        }

        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mi_1_About_Click(object sender, EventArgs e)
        {
            MessageBox.Show("本程序将完成以下几个功能：\r\n1、保存您当前的ip设置；\r\n2、恢复您已保存的ip设置。\r\n\r\n本程序由示例作者(author@example.com)制作\r\n支持url:http://support.example/ip-switch.html", "关于"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #region 引用ShellExecute--调用系统commond
        //声明ShellExecute函数 
        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation,
            string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
        //应用程序命令行参数：(使用时，请添加using System.Runtime.InteropServices;)

        //HWND hwnd，
        //父句柄，一般情况下设置为NULL，表示App的主窗口作为父窗口、
        //若需要其他窗口作为父窗口、将值设置为该句柄HWND即可、
        //该参数主要应用场景是父窗口需要处理接受的消息、处理ShellExecute对应分进程的返回结果。

        //LPCTSTR lpOperation
        //所进行的操作、该参数可以设置为NULL、默认值为”open“。
        //该参数设置为"edit"、用于打开一个文件进行编辑（该情况下lpFile参数指示的文件必须是可以编辑的、
        //如果lpFile指向的文件是不可以编辑的话、则该操作失败），lpOperation的值设置为"explore"、
        //用于浏览lpFile参数所指定的目录、lpOperation值设置为"find"、
        //则以lpFile参数所指定的目录作为起始目录、打开一个Find Files窗口；
        //lpOperation值设置为"open"、则以默认的打开方式打开由由lpFile参数指定的文件、
        //可以是一个应用程序（.exe .bat....）、一个文档文件（.txt .doc .xls）或者一个目录
        //可以成功执行的值：
        //if(ret>32)执行成功


        //LPCTSTR lpFile
        //要打开的文件，需要打开或控制的文件类型应该已经制订了默认操作，
        //或者该参数可以是可执行文件，关于可执行的操作文件的相关信息、
        //请参考MSDN库中有关 “IAssociationElement::GetExecutable”成员函数所对应的说明、
        //该参数的值可以是文件字符串、也可以是一个URL地址（与lpOperation设置的值有关）。

        //LPCTSTR lpParameters
        //如果参数lpFile指定的值为一个可执行文件的地址、则该参数指出打开应用程序时所需要的命令行参数，
        //否则、该参数应被设置位NULL.


        //LPCTSTR lpDirectory,
        //打开应用程序时使用的工作目录、如果该参数设置为NULL或者空字符串，
        //则使用当前工作目录.

        //INT nShowCmd
        //如果执行的文件是一个可执行文件、则该参数指出应用程序打开时窗口的方式。

        //INT 类型的常量值设置
        //这些常量值在WinUser.h文件中

         
        #endregion


        public enum ShowCommands
        {
            /// <summary>
            /// These values follow the Win32 nShowCmd constants; the handlers use only SW_HIDE, so
            /// the batch windows stay invisible.
            /// </summary>
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        /// <summary>
        /// 导出当前配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_expCurConfig_Click(object sender, EventArgs e)
        {
            // The message starts as the failure prefix so that appending the return code gives the
            // error report; every other branch replaces it whole.
            string message = "导出失败！错误代码：";
            if (txt_FileName.Text != "")
            {
                string fileName = txt_FileName.Text;
                // This is the full name check; the TextChanged handler tests only the last
                // character typed, so pasted text first gets checked here.
                if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    message = "配置名称包含非法字符";
                }
                else
                {
                    // ShellExecute returns an HINSTANCE, not a process handle; values of 32 or
                    // below are error codes.
                    IntPtr hInstance = ShellExecute(IntPtr.Zero, "open", File_Command_Exp, "\"" + Path_Config + @"\" + fileName + "\"", "", ShowCommands.SW_HIDE);
                    // The value is only compared with 32 and appended to the message; for example,
                    // a return of 2 produces "导出失败！错误代码：2".
                    int appFlag = hInstance.ToInt32();
                    message += appFlag;
                    if (appFlag > 32)
                    {
                        message = "配置成功导出为:" + fileName;
                        // ShellExecute returns without waiting for the hidden batch file, so the
                        // pause gives netsh time to write the dump before the folder is reread.
                        Thread.Sleep(5000);
                        loadConfigName();
                    }
                }
            }
            else
            {
                message = "请输入配置名";
            }
            MessageBox.Show(message, "提示"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 导入选择的配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_impCurConfig_Click(object sender, EventArgs e)
        {
            string message = "导入失败！错误代码：";
            // Two separate checks give two different messages: an empty folder versus a list with
            // nothing selected.
            if (lbx_ExistIPConfig.Items.Count > 0)
            {
                if (lbx_ExistIPConfig.SelectedIndex > -1)
                {
                    string fileName = lbx_ExistIPConfig.SelectedItem.ToString();
                    // The list holds bare file names, so the full path is rebuilt here and quoted
                    // the same way as in export.
                    IntPtr hInstance = ShellExecute(IntPtr.Zero, "open", File_Command_Imp, "\"" + Path_Config + @"\" + fileName + "\"", "", ShowCommands.SW_HIDE);
                    int appFlag = hInstance.ToInt32();
                    message += appFlag;
                    // The message reports success once the batch file is launched (a value above 32);
                    // the outcome of netsh itself is never checked.
                    if (appFlag > 32)
                    {
                        message = "导入" + fileName + "成功";
                    }
                }
                else
                {
                    message = "对不起，没有选择配置，不能导入！请先选择一项配置再导入。";
                }
            }
            else
            {
                message = "对不起，暂时没有配置，不能导入！";
            }
            MessageBox.Show(message , "提示"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 加载当前配置文件夹的配置名称
        /// </summary>
        /// <returns></returns>
        private string loadConfigName()
        {
            string message = "";
            string path = Path_Config;
            // Clearing first makes each call a fresh read of the disk, so deleted files drop out
            // of the list.
            this.lbx_ExistIPConfig.Items.Clear();
            DirectoryInfo Dir = new DirectoryInfo(path);
            // GetFiles returns every file in Config whatever its extension, so any file placed
            // there is offered for import.
            FileInfo[] files = Dir.GetFiles();
            foreach (FileInfo fi in files)
            {
                this.lbx_ExistIPConfig.Items.Add(fi.Name);
            }
            if (this.lbx_ExistIPConfig.Items.Count > 0)
            {
                // Selecting the first entry lets import work without the user picking one; the
                // returned message stays empty and callers ignore it.
                this.lbx_ExistIPConfig.SelectedIndex = 0;
            }
            return message;
        }

        /// <summary>
        /// 删除当前选择的配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DelCurConfig_Click(object sender, EventArgs e)
        {
            string message = "";
            if (this.lbx_ExistIPConfig.SelectedIndex >= 0)
            {
                string fileName = this.lbx_ExistIPConfig.SelectedItem.ToString();
                // The path is built the same way as in import, from Path_Config and the bare name
                // shown in the list.
                string file = Path_Config + @"\" + fileName;
                // File.Delete does not throw when the file is already gone, so the success message
                // appears in that case too.
                File.Delete(file);
                // The pause comes before the folder is reread, and the list is rebuilt before the
                // message is shown.
                Thread.Sleep(2000);
                loadConfigName();
                message = fileName + "被成功删除！";
            }
            else
            {
                message = "对不起，没有选择配置，不能删除！请先选择一项配置再删除。";
            }
            MessageBox.Show(message, "提示"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 右键菜单--退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cms_Quit_Click(object sender, EventArgs e)
        {
            // Null arguments are fine because the target handler never reads sender or e.
            mi_0_Quit_Click(null, null);
        }

        /// <summary>
        /// 右键菜单--关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cms_About_Click(object sender, EventArgs e)
        {
            mi_1_About_Click(null, null);
        }

        /// <summary>
        /// The initial capacity of 9 matches the nine characters that the constructor adds.
        /// </summary>
        private Hashtable hsErrorString = new Hashtable(9);
        /// <summary>
        /// 验证名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_FileName_TextChanged(object sender, EventArgs e)
        {
            //不能包含 \ / : * ? " < > |
            if (txt_FileName.Text.Length > 0)
            {
                // Substring(Length - 1, 1) needs at least one character, which the outer check
                // guarantees; typing "a<" tests "<" and strips it.
                if (hsErrorString.ContainsValue(txt_FileName.Text.Substring(txt_FileName.Text.Length - 1, 1)))
                {
                    MessageBox.Show("配置名称不能包含\"" + txt_FileName.Text.Substring(txt_FileName.Text.Length - 1, 1) + "\"", "错误"
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Assigning Text raises TextChanged again, so the next character now at the
                    // end is checked too; pasting "a<>" strips ">" and then "<", with one message
                    // for each.
                    txt_FileName.Text = txt_FileName.Text.Substring(0, txt_FileName.Text.Length - 1);
                    if (txt_FileName.Text.Length > 0)
                    {
                        // Assigning Text moves the caret to the start, so it is moved back to the
                        // end and typing continues where it stopped.
                        txt_FileName.SelectionStart = txt_FileName.Text.Length;
                    }
                }
            }
            
        }

        /// <summary>
        /// 验证文件夹是否存在,不存在即时创建
        /// </summary>
        private void verifyPath(string path)
        {
            DirectoryInfo DirInf = new DirectoryInfo(path);
            if (!DirInf.Exists)
            {
                DirInf.Create();
            }
        }

        /// <summary>
        /// 验证文件是否存在，不存在即时创建，并写入默认内容
        /// </summary>
        /// <param name="file">路径及文件名</param>
        /// <param name="content">文件内容</param>
        private void verifyFile(string file, string content)
        {
            if (!File.Exists(file))
            {
                // The stream is closed before StreamWriter reopens the same path, and StreamWriter
                // then writes the default content into the empty file.
                FileStream fs = new FileStream(file, FileMode.CreateNew);
                if (fs.CanWrite)
                {
                    fs.Close();
                    using (StreamWriter writer = new StreamWriter(file))
                    {
                        writer.Write(content);
                        writer.Close();
                    }
                }
                else
                {
                    // When the stream cannot be written, only this message is shown and the batch
                    // file is left empty.
                    MessageBox.Show("错误代码:1001\r\n请将程序所在目录属性修改成'存档'", "错误"
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The designer sets ShowInTaskbar to false, so double-clicking the tray icon is how a
            // minimized window is brought back.
            this.WindowState = FormWindowState.Normal;
        }

    }
}
