/*
 * Wizard form that installs or uninstalls a store client, run either as a three-page install
 * wizard or, when built for uninstall, straight on the progress page. In install mode, page one
 * picks a client type, page two picks and creates the target folder and saves both to SetupConfig,
 * and page three runs bgwInstall on a worker thread. That worker installs the VC++ runtime,
 * unpacks the cab archives, copies the setup files, writes the uninstall registry entry and
 * creates shortcuts. Steps report through ReportProgress; a value of -1 sets _meetErr, and the
 * completion handler then starts bgwRollback, the same removal routine that uninstall mode runs.
 * The workers and pages share _clienttype, _meetErr and the static SetupConfig values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using EVMETOR.Core;
using EVMETOR.Model;
using EVMETOR.PGSQLServer;
using EVMETOR.Win;
using EVMETOR.XSK.Control;
using IWshRuntimeLibrary;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;

namespace EVMETOR.XSK.Setup
{
    /// <summary>
    /// Hosts three pages (panelOne, panlTwo, panlThree) and shows exactly one at a time inside
    /// panlMain by clearing panlMain and adding the chosen page.
    /// </summary>
    public class FrmInstall : FrmBase
    {
        /// <summary>
        /// Progress page holding the log box, the progress bar and the finish button; both workers
        /// report into it.
        /// </summary>
        private Panel panlThree;

        private Label lblInfo;

        private ProgressBar progressBar1;

        private Button btnFinish;

        /// <summary>
        /// Runs the install steps off the UI thread. Its percentages carry meaning: 0–30 for the
        /// first archive, 30–40 for the second, 40 for unpacking done, above 40 for later logged
        /// steps, and -1 for failure.
        /// </summary>
        private BackgroundWorker bgwInstall;

        /// <summary>
        /// Used both for a plain uninstall and for rolling back a failed install. Its percentages
        /// count downward from 90 to 0, and its progress handler only ever lowers the bar.
        /// </summary>
        private BackgroundWorker bgwRollback;

        private TextBox txtInfo;

        private Panel panlMain;

        private Panel panelOne;

        private GroupBox groupBox1;

        private RadioButton rdbBack;

        private RadioButton rdbMain;

        private CheckBox chkCP;

        private Button btnNextOne;

        private Panel panlTwo;

        private Button btnReturnTwo;

        private Button btnPath;

        private Label lblSetupPath;

        private TextBox txtPath;

        private Button btnNextTwo;

        private Label label1;

        private Label label2;

        private RadioButton rdbAuto;

        /// <summary>
        /// Stays "0" until page one is left, then becomes "1", "2" or "3" for the three radio
        /// buttons. It decides whether the second archive is unpacked, which shortcut name is used
        /// and whether the install path must avoid Chinese characters.
        /// </summary>
        private string _clienttype = "0";

        /// <summary>
        /// Read once when the form is built; InitTwo copies it into txtPath as the starting
        /// suggestion.
        /// </summary>
        private string _setupPath = SetupConfig.Location;

        /// <summary>
        /// Set only by the install progress handler when it gets -1. The install completion handler
        /// reads it to decide on rollback, and UnInstallProcess reads it to fall back to
        /// SetupConfig.Location.
        /// </summary>
        private bool _meetErr = false;

        private string _errMsg = string.Empty;

        private bool _isUnInstall = false;

        /// <summary>
        /// Latches true the first time the install worker reports exactly 40. After that, any value
        /// of 40 or less only shows the 100% unpacking text and leaves the bar alone.
        /// </summary>
        private bool _isDecompressCompleted = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only when this is true does UnInstallProcess also delete the AppCode subtree under
        /// HKLM\SOFTWARE\EVMETOR.
        /// </summary>
        private bool _allMstSetupCleared = false;

        /// <summary>
        /// Turns the radio selection into the client type. rdbAuto is the fallback branch, so any
        /// state other than main or back checked gives "3".
        /// </summary>
        private void btnNextOne_Click(object sender, EventArgs e)
        {
            if (rdbMain.Checked)
            {
                _clienttype = "1";
            }
            else if (rdbBack.Checked)
            {
                _clienttype = "2";
            }
            else
            {
                _clienttype = "3";
            }
            // The type is recomputed on every click, so returning to page one and picking again
            // overwrites the earlier choice.
            InitTwo();
        }

        /// <summary>
        /// 选择页面
        /// </summary>
        private void InitOne()
        {
            // Clearing first keeps any previously shown page out of panlMain, so only this page is
            // docked to fill it.
            panlMain.Controls.Clear();
            panlMain.Controls.Add(panelOne);
            panelOne.Visible = true;
            panlThree.Visible = false;
            panlTwo.Visible = false;
            panelOne.Dock = System.Windows.Forms.DockStyle.Fill;
        }


        /// <summary>
        /// Swaps page two back out for the choice page without touching _clienttype or txtPath, so
        /// an edited path survives going back and forth.
        /// </summary>
        private void btnReturnTwo_Click(object sender, EventArgs e)
        {
            panlMain.Controls.Remove(panlTwo);
            panlMain.Controls.Add(panelOne);
            // 返回的时候显示选择页面
            panelOne.Visible = true;
            panelOne.Dock = System.Windows.Forms.DockStyle.Fill;

        }

        /// <summary>
        /// Always resets txtPath to the path captured at construction, which throws away a path
        /// typed before pressing Return.
        /// </summary>
        private void InitTwo()
        {
            panlMain.Controls.Clear();
            panlMain.Controls.Add(panlTwo);
            panlTwo.Visible = true;
            panlTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 初始化显示路径
            txtPath.Text = _setupPath;
        }

        /// <summary>
        /// Commits the page-two choices. The path is trimmed and, if needed, created before being
        /// written to SetupConfig.Location, because the install worker and the registry step read
        /// SetupConfig rather than the text box.
        /// </summary>
        private void btnNextTwo_Click(object sender, EventArgs e)
        {
            // A typed folder gets the same English-only check for the main cashier as a picked one.
            if (_clienttype == "1" && HasChinese(txtPath.Text.Trim()))
            {
                MsgBox.Information("主收银安装目录请选择英文目录！", "");
                return;
            }
            // CreateDirectory also builds any missing parent folders. An invalid path or a
            // permission error is shown to the user and keeps the wizard on this page.
            try
            {
                if (!System.IO.Directory.Exists(txtPath.Text.Trim()))
                {
                    System.IO.Directory.CreateDirectory(txtPath.Text.Trim());
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("设置的路径有误，请重新设置！\r\n" + ex.Message);
                return;
            }
            // Written only after the folder exists, so the install steps started by IniThree never
            // see a path that failed to be created.
            SetupConfig.Location = txtPath.Text.Trim();
            SetupConfig.ClientType = _clienttype;
            IniThree();
        }
        /// <summary>
        /// Opens the folder picker at the parent of the current path and appends AppCode to
        /// whatever folder is picked. For example, if txtPath is "D:\evmetor\" followed by AppCode,
        /// the dialog starts at "D:\evmetor\", and picking "E:\apps" gives "E:\apps" joined with
        /// AppCode.
        /// </summary>
        private void btnPath_Click(object sender, EventArgs e)
        {
            string str = txtPath.Text;
            if (str.EndsWith(SetupConfig.AppCode))
            {
                // LastIndexOf cuts off only the final occurrence, so an AppCode that also appears
                // earlier in the path is kept there.
                str = str.Substring(0, str.LastIndexOf(SetupConfig.AppCode));
            }
            // 设置路径的当前目录
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            if (Directory.Exists(str))
            {
                folderBrowser.SelectedPath = str;
            }
            // Cancelling or picking nothing leaves txtPath unchanged; a Chinese path for the main
            // cashier is rejected with a message and also leaves it unchanged.
            if (folderBrowser.ShowDialog(this) != DialogResult.Cancel)
            {
                if (!string.IsNullOrEmpty(folderBrowser.SelectedPath))
                {
                    if (_clienttype == "1" && HasChinese(folderBrowser.SelectedPath))
                    {
                        MsgBox.Information("主收银安装目录请选择英文目录！", "");
                        return;
                    }
                    txtPath.Text = Path.Combine(folderBrowser.SelectedPath, SetupConfig.AppCode);
                }
            }
        }
        /// <summary>
        /// Matches any single character in the CJK ideograph range U+4E00–U+9FA5 anywhere in the
        /// string. Other non-ASCII characters, such as accented letters or full-width punctuation,
        /// do not count.
        /// </summary>
        public bool HasChinese(string str)
        {
            return Regex.IsMatch(str, @"[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// Shows the progress page and starts the worker for the current mode.
        /// BackgroundWorker.RunWorkerAsync throws InvalidOperationException if that worker is
        /// already busy.
        /// </summary>
        private void IniThree()
        {
            panlMain.Controls.Clear();
            panlMain.Controls.Add(panlThree);
            panlThree.Visible = true;
            panlThree.Dock = System.Windows.Forms.DockStyle.Fill;
            if (_isUnInstall)
            {
                btnFinish.Text = "处理中...";
                bgwRollback.RunWorkerAsync();
            }
            else
            {
                btnFinish.Text = "处理中...";
                bgwInstall.RunWorkerAsync();
            }
        }

        #region initialization

        /// <summary>
        /// The designer creates this button disabled, and only the workers' completion handlers
        /// enable it. In uninstall mode it first launches the delayed self-delete batch file and
        /// then exits, so the batch can remove the folder once this process is gone.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (_isUnInstall)
            {
                DeleteUninstallDir();
                System.Environment.Exit(0);
            }
            else
            {
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// isUnInstall decides whether Load opens page one or goes straight to the removal run.
        /// </summary>
        public FrmInstall(bool isUnInstall)
        {
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            _isUnInstall = isUnInstall;
            picCloser.Visible = true;
        }

        #endregion

        #region Install

        /// <summary>
        /// Uninstall mode skips both selection pages, so _clienttype stays "0" for the whole run.
        /// </summary>
        private void FrmInstall_Load(object sender, EventArgs e)
        {
            picCloser.Visible = true;

            if (_isUnInstall)
            {
                IniThree();
            }
            else
            {
                InitOne();
            }
        }

        /// <summary>
        /// Steps run in a fixed order. The VC++ runtime goes in before unpacking, and
        /// CopySetupFiles runs before WriteInstallRegKey so that the registered uninstall command
        /// points at a Setup.exe that already exists.
        /// </summary>
        private void bgwInstall_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                bgwInstall.ReportProgress(10, "安装进度: 正在检查组件安装环境...");
                //检查VC++
                InstallVCEnviroument();
                //解压文件
                ExtractFiles();
                bgwInstall.ReportProgress(60, "安装进度: 正在载入系统注册信息...");
                //拷贝文件
                bgwInstall.ReportProgress(91, "安装进度: 复制程序文件...");
                CopySetupFiles();
                bgwInstall.ReportProgress(93, "安装进度: 复制程序文件完成.");
                bgwInstall.ReportProgress(95, "安装进度: 正在进行最后配置...");
                //写入REG
                WriteInstallRegKey();
                //创建快捷方式
                bgwInstall.ReportProgress(96, "安装进度: 正在创建系统快捷方式...");
                CreateShortCuts(true);
                bgwInstall.ReportProgress(97, "安装进度: 正在启动相关应用程序...");
                bgwInstall.ReportProgress(98, "安装进度: 完成相关应用程序启动...");
                bgwInstall.ReportProgress(100, "安装进度: 安装完成！");
            }
            catch (Exception ex)
            {
                SILogger.WriteLog("安装出错：" + ex.Message);
                bgwInstall.ReportProgress(-1, ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The -1 progress message is posted before completion, so _meetErr
        /// is already set when this handler runs.
        /// </summary>
        private void bgwInstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 检查是否在执行构造中出现错误
            if (_meetErr)
            {
                // The message box is modal, so rollback starts only after the user dismisses the
                // error.
                MessageBox.Show(this, _errMsg, SetupConfig.AppName);
                // 回滚
                bgwRollback.RunWorkerAsync();
            }
            else
            {
                // 如果成功就关闭程序
                btnFinish.Text = "安装完成";
                btnFinish.Enabled = true;
            }
        }

        /// <summary>
        /// Prepends the new line, so the newest message sits at the top of the log box.
        /// </summary>
        private void DisplayInfo(string info)
        {
            txtInfo.Text = info + "\r\n" + txtInfo.Text;
        }


        /// <summary>
        /// Negative values mark a failure: they log the message, relabel the button (the rollback
        /// completion handler checks this label) and return before the bar is touched. Values above
        /// 40 are appended to the log. Values of 40 or less replace the log text with an unpacking
        /// percentage scaled from the 0–40 band.
        /// </summary>
        private void bgwInstall_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // 如果进度是-1说明程序出错
            if (e.ProgressPercentage < 0)
            {
                DisplayInfo(e.UserState.ToString());
                btnFinish.Text = "正在回滚";
                _meetErr = true;
                _errMsg = e.UserState.ToString();
                return;
            }

            lblInfo.Text = e.UserState.ToString();
            if (e.ProgressPercentage > 40)
            {
                DisplayInfo(e.UserState.ToString());
            }
            else
            {
                if (!_isDecompressCompleted)
                {
                    _isDecompressCompleted = (e.ProgressPercentage == 40);
                }
                if (_isDecompressCompleted)
                {
                    txtInfo.Text = "正在解压系统所需文件  100% ...";
                    return;
                }
                else
                {
                    // For example, progress 15 gives 15/40*100 = 37.5, which is shown as 37%.
                    txtInfo.Text = "正在解压系统所需文件  " + ((int)(e.ProgressPercentage / 40M * 100)).ToString() + "% ...";
                }
            }
            progressBar1.Maximum = 100;
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// 解压整个包
        /// </summary>
        private void ExtractFiles()
        {
            bgwInstall.ReportProgress(15, "安装进度: 开始进行解压...");

            ExtractData1();

            if (_clienttype == "1")
            {
                //解压pgsql
                ExtractData2();
            }
            bgwInstall.ReportProgress(40, "安装进度: 解压完成...");

        }

        /// <summary>
        /// 解压文本程序
        /// </summary>
        private void ExtractData1()
        {
            //获取文件
            string tmpZipFile = Path.Combine(Application.StartupPath, "Data1.cab");
            SILogger.WriteLog("安装位置：" + tmpZipFile);
            if (System.IO.File.Exists(tmpZipFile))
            {
                SILogger.WriteLog("开始进行解压客户端...");
                using (ZipFile zipFile = ZipFile.Read(tmpZipFile, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding("gb2312") }))
                {
                    zipFile.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(ZipFile_ExtractProgress);
                    zipFile.ExtractAll(SetupConfig.HostInstallLocation, ExtractExistingFileAction.OverwriteSilently);
                }
                string uninstallextHostDir = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "evmetor", "xsk", "uninstall");
                using (ZipFile zipFile = ZipFile.Read(tmpZipFile, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding("gb2312") }))
                {
                    // The second pass reuses the 0–30 handler, so the bar climbs through that band
                    // a second time.
                    zipFile.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(ZipFile_ExtractProgress);
                    zipFile.ExtractAll(uninstallextHostDir, ExtractExistingFileAction.OverwriteSilently);
                }
                SILogger.WriteLog("Data1.cab解压完成！");
            }
            else
            {
                SILogger.WriteLog("安装包资源文件data1.cab丢失！安装中止！");
                // A missing archive throws, which ends the install worker and leads to rollback.
                throw new Exception("安装包资源文件data1.cab丢失，安装无法继续进行，请检查安装包完整性！");
            }


        }
        /// <summary>
        /// 解压pgsql数据库
        /// </summary>
        private void ExtractData2()
        {
            //获取文件
            string tmpZipFile = Path.Combine(Application.StartupPath, "Data2.cab");
            SILogger.WriteLog("pgsql文件安装位置：" + tmpZipFile);
            if (System.IO.File.Exists(tmpZipFile))
            {
                SILogger.WriteLog("开始进行解压...");
                string pgsqlDir = SetupConfig.GetPgSQLDirectory();
                using (ZipFile zipFile = ZipFile.Read(tmpZipFile, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding("gb2312") }))
                {
                    //计算进度
                    zipFile.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(zipFilePgsql_ExtractProgress);
                    zipFile.ExtractAll(pgsqlDir, ExtractExistingFileAction.OverwriteSilently);
                }
                SILogger.WriteLog("Data2.cab解压完成！");
            }
            else
            {
                SILogger.WriteLog("安装包资源文件data2.cab丢失！安装中止！");
                throw new Exception("安装包资源文件data2.cab丢失，安装无法继续进行，请检查安装包完整性！");
            }



        }

        /// <summary>
        /// Unpacks Data3.cab into the make-out directory; its progress lambda uses the 30–40 band,
        /// and a missing archive throws like the other two.
        /// </summary>
        private void ExtractData3()
        {
            //获取文件
            string tmpZipFile = Path.Combine(Application.StartupPath, "Data3.cab");
            if (System.IO.File.Exists(tmpZipFile))
            {
                string makeOutDir = SetupConfig.GetMakeOutDirectory();
                SILogger.WriteLog("开始进行解压...");
                using (ZipFile zipFile = ZipFile.Read(tmpZipFile, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding("gb2312") }))
                {
                    //计算进度
                    zipFile.ExtractProgress += new EventHandler<ExtractProgressEventArgs>((s, args) =>
                    {
                        //发送进度条百分比
                        if (args.EntriesTotal > 0)
                        {
                            // Same 30–40 mapping as zipFilePgsql_ExtractProgress.
                            bgwInstall.ReportProgress((30 + (int)(((decimal)args.EntriesExtracted / args.EntriesTotal) * 10)), "正在解压：" + args.CurrentEntry.FileName + "...");
                        }
                    });
                    zipFile.ExtractAll(makeOutDir, ExtractExistingFileAction.OverwriteSilently);
                }
                SILogger.WriteLog("Data3.cab解压完成！");
            }
            else
            {
                SILogger.WriteLog("安装包资源文件Data3.cab丢失！安装中止！");
                throw new Exception("安装包资源文件Data3.cab丢失，安装无法继续进行，请检查安装包完整性！");
            }

        }

        /// <summary>
        /// 安装VC++
        /// </summary>
        private void InstallVCEnviroument()
        {
            string vcredistFile = Path.Combine(Application.StartupPath, "vcredist.exe");
            if (System.IO.File.Exists(vcredistFile))
            {
                bool permissionSetup = false;
                //检查是否已安装
                bool vc = LicenseHelper.CheckVirsualC_Plus_Plus();
                if (!vc)
                {
                    SILogger.WriteLog("安装许可服务环境包vcredist_x86.exe！");
                    SIRunEXE.Run(Path.Combine(Application.StartupPath, "vcredist.exe"), "");
                    Thread.Sleep(1000);
                    while (!permissionSetup && !vc)
                    {
                        vc = LicenseHelper.CheckVirsualC_Plus_Plus();
                        permissionSetup = LicenseHelper.CheckPermissionSetUpProcess();

                        Thread.Sleep(1000);
                    }
                    // Waits a further five seconds only when the loop ended because the runtime
                    // was detected.
                    if (vc)
                        Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// 写入产品安装注册表信息
        /// </summary>
        private void WriteInstallRegKey()
        {
            SILogger.WriteLog("写产品GUID注册信息");
            string targetDir = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + SetupConfig.ProductGuid;
            SIRegHelper.SetRegistryKey(targetDir, "DisplayName", SetupConfig.AppName + SetupConfig.Version);
            SIRegHelper.SetRegistryKey(targetDir, "ClientType", SetupConfig.ClientType);
            string uninstallFile = SetupConfig.GetUninstallExePath();
            uninstallFile = Path.Combine(uninstallFile, "uninstall", "Setup.exe");
            SIRegHelper.SetRegistryKey(targetDir, "UninstallString", string.Format("{0} -u {1}", uninstallFile, SetupConfig.ProductGuid));
            SIRegHelper.SetRegistryKey(targetDir, "DisplayVersion", SetupConfig.Version);
            SIRegHelper.SetRegistryKey(targetDir, "Publisher", "Contoso Ltd.");
            SIRegHelper.SetRegistryKey(targetDir, "URLInfoAbout", "http://www.vendor.example/");
            SIRegHelper.SetRegistryKey(targetDir, "InstallDate", DateTime.Now.Date.ToString("yyyyMMdd"));
            // UnInstallProcess reads InstallLocation back to find the folder to delete, so it must
            // hold the folder chosen on page two.
            SIRegHelper.SetRegistryKey(targetDir, "InstallLocation", SetupConfig.Location);
            SIRegHelper.SetRegistryKey(targetDir, "ProductID", SetupConfig.ProductGuid);
            SIRegHelper.SetRegistryKey(targetDir, "Brand", SetupConfig.Brand);
            SIRegHelper.SetRegistryKey(targetDir, "ProductName", SetupConfig.AppName);
            SIRegHelper.SetRegistryKey(targetDir, "FullName", SetupConfig.ProductName);
            SIRegHelper.SetRegistryKey(targetDir, "DBPath", SetupConfig.DBPath);
            SIRegHelper.SetRegistryKey(targetDir, "AppCode", SetupConfig.AppCode);
            SIRegHelper.SetRegistryKey(targetDir, "AgentId", SetupConfig.AgentId);
            SIRegHelper.SetRegistryKey(targetDir, "ServiceApp", SetupConfig.LockSrvAppName);
            SIRegHelper.SetRegistryKey(targetDir, "ServiceName", SetupConfig.LockSrvName);
            // 保存注册表信息，供点击关闭时保存配置信息

            EVMETOR.Core.RegistryStorage.SaveBeforeExit(SetupConfig.GetClientDirectory(), @"Software\evmetor\isshsk9\setup", "ClientPath");
            EVMETOR.Core.RegistryStorage.SaveBeforeExit(SetupConfig.ClientType, @"Software\evmetor\isshsk9\setup", "ClientType");

            SILogger.WriteLog("完成写产品GUID注册信息");
        }

        /// <summary>
        /// 复制服务程序文件
        /// </summary>
        private void CopySetupFiles()
        {
            string uninstallDir = SetupConfig.GetUninstallExePath();
            string tmpDestinationDir = Path.Combine(uninstallDir, "uninstall");
            if (!System.IO.Directory.Exists(tmpDestinationDir))
            {
                System.IO.Directory.CreateDirectory(tmpDestinationDir);
            }
            //将自己移动为安装目录下Uninstall,将home也转移到
            string tmpHomeDir = Path.GetDirectoryName(Application.ExecutablePath);
            // The list is built once, so both destinations receive the same set of files.
            List<string> files = Directory.GetFiles(tmpHomeDir).Where(f => !(Path.GetExtension(f).Equals(".cab", StringComparison.CurrentCultureIgnoreCase) || Path.GetFileName(f).Equals("vcredist.exe", StringComparison.CurrentCultureIgnoreCase))).ToList();
            //安装文件拷贝到data路径下的uninstall文件中
            string dataDir = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "evmetor", "xsk", "Standard.Uninstall");
            if (!System.IO.Directory.Exists(dataDir))
            {
                System.IO.Directory.CreateDirectory(dataDir);
            }
            dataDir = Path.Combine(dataDir, "uninstall");
            if (!System.IO.Directory.Exists(dataDir))
            {
                System.IO.Directory.CreateDirectory(dataDir);
            }
            foreach (string file in files)
            {
                string destinationFile = Path.Combine(tmpDestinationDir, Path.GetFileName(file));
                System.IO.File.Copy(file, destinationFile, true);
                destinationFile = Path.Combine(dataDir, Path.GetFileName(file));
                System.IO.File.Copy(file, destinationFile, true);

            }
        }

        /// <summary>
        /// 创建快捷方式
        /// </summary>
        /// <param name="createDesktopShortcut"></param>
        private void CreateShortCuts(bool createDesktopShortcut)
        {
            try
            {
                SILogger.WriteLog("--创建快捷键方式");
                string strArguments = string.Empty;
                WshShell shell = new IWshRuntimeLibrary.WshShellClass();
                IWshShortcut _shortcut;
                string installDir = SetupConfig.GetClientDirectory();
                string shortcutName = "汇食客门店系统.lnk";
                // A type other than "1", "2" or "3" keeps the plain default name.
                if (_clienttype == "1")
                {
                    shortcutName = string.Format("汇食客门店系统({0}).lnk", "主");
                }
                else if (_clienttype == "2")
                {
                    shortcutName = string.Format("汇食客门店系统({0}).lnk", "副");
                }
                else if (_clienttype == "3")
                {
                    shortcutName = "汇食客自助点餐系统.lnk";
                }

                //客户端桌面快捷方式
                _shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), shortcutName));
                _shortcut.TargetPath = System.IO.Path.Combine(installDir, "EVMETOR.Client.exe");
                _shortcut.Arguments = strArguments;
                _shortcut.WorkingDirectory = installDir;
                _shortcut.WindowStyle = 1;
                // Only the desktop shortcut sets an explicit icon; the Start-menu ones do not.
                _shortcut.IconLocation = System.IO.Path.Combine(installDir, "main.ico");
                _shortcut.Save();

                if (!System.IO.Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客")))
                {
                    System.IO.Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客"));
                }
                _shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客", shortcutName));
                _shortcut.TargetPath = System.IO.Path.Combine(installDir, "EVMETOR.Client.exe");
                _shortcut.Arguments = strArguments;
                _shortcut.WorkingDirectory = installDir;
                _shortcut.WindowStyle = 1;
                _shortcut.Save();

                shortcutName = "重新下载升级包.lnk";
                _shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客", shortcutName));
                _shortcut.TargetPath = System.IO.Path.Combine(installDir, "EVMETOR.DownLoad.exe");
                _shortcut.Arguments = strArguments;
                _shortcut.WorkingDirectory = installDir;
                _shortcut.WindowStyle = 1;
                _shortcut.Save();

                shortcutName = "数据库备份恢复工具.lnk";
                _shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客", shortcutName));
                _shortcut.TargetPath = System.IO.Path.Combine(installDir, "EVMETOR.PGDataTool.exe");
                _shortcut.Arguments = strArguments;
                _shortcut.WorkingDirectory = installDir;
                _shortcut.WindowStyle = 1;
                _shortcut.Save();

                SILogger.WriteLog("--完成创建快捷键方式");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("桌面快捷方式创建失败");
                SILogger.WriteLog(ex.Message);

            }
        }
        #endregion

        #region Remove

        /// <summary>
        /// Shared by uninstall mode and post-failure rollback; all the work happens in
        /// UnInstallProcess.
        /// </summary>
        private void bgwRollback_DoWork(object sender, DoWorkEventArgs e)
        {
            UnInstallProcess();
        }

        /// <summary>
        /// Runs its steps in order: back up the database, stop programs and the PostgreSQL service,
        /// delete the uninstall entry and install folder, delete the setup registry tree, then
        /// remove shortcuts. Each inner block catches its own errors, so one failed step does not
        /// stop the ones after it.
        /// </summary>
        private void UnInstallProcess()
        {
            try
            {
                // In uninstall mode the bar starts at 0. Raising it to 100 lets the downward
                // progress values show, because the rollback progress handler only lowers the bar.
                if (progressBar1.Value < 5)
                {
                    progressBar1.Value = 100;
                }
                bgwRollback.ReportProgress(90, "卸载进度: 关闭已经安装的相关程序1...");
                //关闭主程序及服务程序
                SILogger.WriteLog("开始关闭程序！");

                bgwRollback.ReportProgress(85, "卸载进度: 正在备份数据库...");
                string pgstorebak = string.Empty;
                string pgbin = string.Empty;
                try
                {
                    //保存到源安装目录下
                    //备份数据库
                    string pgbakDir = Path.GetFullPath(@"..\PostgreSQL_backup");
                    if (!string.IsNullOrEmpty(SetupConfig.Location))
                    {
                        System.IO.DirectoryInfo i = new System.IO.DirectoryInfo(SetupConfig.Location);
                        pgbakDir = Path.Combine(i.Parent.FullName, "PostgreSQL_backup");
                        pgbin = Path.Combine(SetupConfig.Location, "pgsql");
                        pgbin = Path.Combine(pgbin, "bin");
                        SILogger.WriteLog("自动备份数据库数据库文件路径：" + pgbin);
                    }
                    if (!Directory.Exists(pgbakDir))
                    {
                        Directory.CreateDirectory(pgbakDir);
                    }
                    // A timestamped name to the second keeps repeated uninstalls from overwriting
                    // earlier backups.
                    pgstorebak = Path.Combine(pgbakDir, DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak");
                    SILogger.WriteLog("开始在路径" + pgbakDir + "进行数据库备份");
                    PGManger pg = new PGManger();
                    pg.PgsqlBak(pgstorebak, pgbin);
                    bgwRollback.ReportProgress(85, "卸载进度: 备份数据库成功...");
                }
                catch (System.Exception ex)
                {
                    SILogger.WriteLog("自动备份数据库出现错误:" + ex.Message);
                }


                // The backup runs before CloseProgram, which stops and deletes the PostgreSQL
                // service, because the database service must still be available for the dump.
                Thread.Sleep(1000);
                CloseProgram();
                bgwRollback.ReportProgress(50, "卸载进度: 关闭已经安装的相关程序执行完成...");
                string installSource = string.Empty;
                SILogger.WriteLog("开始删除产品安装信息！");
                bgwRollback.ReportProgress(45, "卸载进度: 开始删除产品安装信息...");
                try
                {
                    //unistall路径
                    string regStr = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
                    //删除产品安装
                    if (SIRegHelper.IsRegKeyExists(regStr + SetupConfig.ProductGuid, "ProductID"))
                    {
                        //获取源安装路径
                        installSource = SIRegHelper.GetRegistryKey(regStr + SetupConfig.ProductGuid, "InstallLocation", "");
                        SIRegHelper.DelRegistryTree(regStr, SetupConfig.ProductGuid);
                    }
                    // The registry entry is written near the end of the install, so an install
                    // that failed earlier has none. In that rollback case the path chosen on page
                    // two is used instead.
                    if (string.IsNullOrEmpty(installSource) && _meetErr && !string.IsNullOrEmpty(SetupConfig.Location))
                    {
                        installSource = SetupConfig.Location;
                    }
                    if (!string.IsNullOrEmpty(installSource))
                    {
                        DeleteFiles(installSource);
                    }
                    //主Setup路径
                    regStr = @"HKEY_LOCAL_MACHINE\SOFTWARE\evmetor\isshsk9\";
                    //删除相关注册表
                    SIRegHelper.DelRegistryTree(regStr, "setup");
                    //删除相关注册表
                    if (_allMstSetupCleared)
                    {
                        SIRegHelper.DelRegistryTree(@"HKEY_LOCAL_MACHINE\SOFTWARE\EVMETOR", SetupConfig.AppCode);
                    }
                }
                catch (System.Exception ex)
                {
                    SILogger.WriteLog("卸载异常！" + ex.Message);
                }
                bgwRollback.ReportProgress(20, "卸载进度:删除快捷方式...");
                RemoveShortcut();
                bgwRollback.ReportProgress(5, "卸载进度: 删除产品安装信息完成...");
                bgwRollback.ReportProgress(0, "卸载进度: 卸载完成！");
                SILogger.WriteLog("卸载结束！");
            }
            catch (System.Exception ex)
            {
                SILogger.WriteLog("卸载异常！" + ex.Message);
            }
        }


        /// <summary>
        /// Sends a GET request with the app code and merchant number and ignores the response. Any
        /// network error is logged and not rethrown.
        /// </summary>
        private void ReportUninstallState()
        {
            try
            {
                string addUrl = string.Format("http://saas.vendor.example/api/Reg/UninstallProduct?appCode={0}&merchantNo={1}", SetupConfig.AppCode, SetupConfig.MerchantCode);
                WebClient webclient = new WebClient();
                webclient.Encoding = Encoding.UTF8;
                string downLoadResults = webclient.DownloadString(addUrl);
            }
            catch (Exception ex)
            {
                SILogger.WriteLog("回报卸载状态错误：" + ex.ToString());
            }
        }
        /// <summary>
        /// 结束主程序
        /// </summary>
        public void CloseProgram()
        {
            try
            {
                bgwRollback.ReportProgress(80, "正在关闭主程序...");
                //结束主程序
                System.Diagnostics.Process[] myProcesses;
                myProcesses = Process.GetProcessesByName("EVMETOR.Client");
                foreach (Process myProcess in myProcesses)
                {
                    //结束指定的process
                    myProcess.Kill();
                }
                Thread.Sleep(1000);
                myProcesses = Process.GetProcessesByName("EVMETOR.MakeOut");
                foreach (Process myProcess in myProcesses)
                {
                    //结束指定的process
                    myProcess.Kill();
                }
                Thread.Sleep(1000);
                // Matches the service name exactly and case-sensitively; SingleOrDefault returns
                // null when no such service exists, so the service steps are skipped.
                ServiceController sc = ServiceController.GetServices().Where(s => s.ServiceName.Equals("PostgreSQL")).SingleOrDefault();
                if (sc != null)
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        bgwRollback.ReportProgress(70, "正在停止Pgsql服务...");
                        // ServiceController.Stop only requests the stop, so a fixed five-second
                        // wait follows before deletion.
                        sc.Stop();
                        SILogger.WriteLog("停止Pgsql服务");
                        Thread.Sleep(5000);
                    }

                    bgwRollback.ReportProgress(60, "正在卸载Pgsql服务...");
                    SILogger.WriteLog("开始卸载Pgsql服务");
                    SIRunEXE.RunCmd("sc delete PostgreSQL");
                    Thread.Sleep(2000);
                }
            }
            catch (System.Exception ex)
            {
                SILogger.WriteLog("关闭程序出现错误:" + ex.Message);
            }
        }

        /// <summary>
        /// A rollback after a failed install still shows the button label set by the install
        /// progress handler on -1, so it gets the plain close label. A normal uninstall gets the
        /// completion label. _meetErr is cleared only in uninstall mode.
        /// </summary>
        private void bgwRollback_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_isUnInstall)
            {
                _meetErr = false;
            }
            if (btnFinish.Text != "正在回滚")
            {
                btnFinish.Text = "卸载完成";
            }
            else
            {
                btnFinish.Text = "关闭";
            }

            btnFinish.Enabled = true;
        }

        /// <summary>
        /// 卸载快捷方式
        /// </summary>
        public void RemoveShortcut()
        {
            try
            {
                string shortcutName = "汇食客门店系统.lnk";
                if (SetupConfig.ClientType == "1")
                {
                    shortcutName = "汇食客门店系统(主).lnk";
                }
                else if (SetupConfig.ClientType == "2")
                {
                    shortcutName = "汇食客门店系统(副).lnk";
                }
                else if (SetupConfig.ClientType == "3")
                {
                    shortcutName = "汇食客自助点餐系统.lnk";
                }
                //客户端桌面快捷方式
                string lnkFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), shortcutName);
                if (System.IO.File.Exists(lnkFile))
                {
                    System.IO.File.Delete(lnkFile);
                }
                lnkFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "汇食客出品系统.lnk");
                if (System.IO.File.Exists(lnkFile))
                {
                    System.IO.File.Delete(lnkFile);
                }
                shortcutName = "汇食客门店系统.lnk";
                if (SetupConfig.ClientType == "1")
                {
                    shortcutName = "汇食客门店系统(主).lnk";
                }
                else if (SetupConfig.ClientType == "2")
                {
                    shortcutName = "汇食客门店系统(副).lnk";
                }
                else if (SetupConfig.ClientType == "3")
                {
                    shortcutName = "汇食客自助点餐系统.lnk";
                }
                lnkFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), shortcutName);
                if (System.IO.File.Exists(lnkFile))
                {
                    System.IO.File.Delete(lnkFile);
                }
                lnkFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "汇食客出品系统.lnk");
                if (System.IO.File.Exists(lnkFile))
                {
                    System.IO.File.Delete(lnkFile);
                }

                //清除快捷方式
                if (System.IO.Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客")))
                {
                    System.IO.Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "汇食客"), true);
                }
            }
            catch (System.Exception ex)
            {
                SILogger.WriteLog(ex.Message);
            }
        }

        #endregion
        /// <summary>
        /// 删除文件夹下的文件
        /// </summary>
        /// <param name="path">路径</param>
        private void DeleteFiles(string path)
        {
            bgwRollback.ReportProgress(45, "卸载进度: 开始删除文件...");
            if (System.IO.Directory.Exists(path))
            {
                try
                {
                    System.IO.Directory.Delete(path, true);
                }
                catch (System.Exception ex)
                {
                    SILogger.WriteLog("文件删除失败：\r\n" + ex.ToString());
                    bgwRollback.ReportProgress(35, "卸载进度: 以下目录删除失败，请卸载后手动删除：\r\n" + path);
                }

            }
            bgwRollback.ReportProgress(35, "卸载进度: 完成文件删除...");
        }

        /// <summary>
        /// 删除卸载程序所在目录
        /// </summary>
        private void DeleteUninstallDir()
        {
            string uninstallDir = SetupConfig.GetUninstallExePath();
            StringBuilder batch = new StringBuilder();
            batch.AppendLine("@echo off");
            batch.AppendLine("ping 127.0.0.1 -n 5");
            batch.AppendLine(string.Format("rd \"{0}\" /s /q", uninstallDir));
            batch.AppendLine("exit");
            string batFile = Path.Combine(uninstallDir, "uninstall.bat");
            System.IO.File.WriteAllText(batFile, batch.ToString(), Encoding.ASCII);
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;
            // FileName is replaced by the batch path, so the batch runs directly and no cmd.exe
            // argument is passed.
            startInfo.FileName = batFile;
            startInfo.WorkingDirectory = Path.GetDirectoryName(batFile);
            try
            {
                Process.Start(startInfo);
            }
            catch (System.Exception ex)
            {
                SILogger.WriteErrorFile(ex);
            }
        }

        /// <summary>
        /// Logs every message but only ever moves the bar down. For example, reports of 90, 85, 85,
        /// 80 move the bar from 100 to 90, 85, 85, 80, while a later higher value would be ignored.
        /// </summary>
        private void bgwRollback_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblInfo.Text = e.UserState.ToString();
            DisplayInfo(e.UserState.ToString());
            progressBar1.Maximum = 100;
            if (e.ProgressPercentage < progressBar1.Value)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Ends the process at once, even while a worker is running.
        /// </summary>
        private void picCloser_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Maps the entry count onto 0–30; for example, 50 of 200 entries gives 0.25*30 = 7.5,
        /// which becomes 7. Events with an EntriesTotal of 0 are skipped, which also avoids
        /// dividing by zero.
        /// </summary>
        private void ZipFile_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            //发送进度条百分比
            if (e.EntriesTotal > 0)
            {
                bgwInstall.ReportProgress((int)(((decimal)e.EntriesExtracted / e.EntriesTotal) * 30), "正在解压：" + e.CurrentEntry.FileName + "...");
            }
        }

        /// <summary>
        /// Offsets into the 30–40 band; for example, 100 of 200 entries gives 30 + 5 = 35.
        /// </summary>
        private void zipFilePgsql_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            //发送进度条百分比
            if (e.EntriesTotal > 0)
            {
                bgwInstall.ReportProgress((30 + (int)(((decimal)e.EntriesExtracted / e.EntriesTotal) * 10)), "正在解压：" + e.CurrentEntry.FileName + "...");
            }
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panlThree = new System.Windows.Forms.Panel();
            this.btnFinish = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panlTwo = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnReturnTwo = new System.Windows.Forms.Button();
            this.btnPath = new System.Windows.Forms.Button();
            this.lblSetupPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnNextTwo = new System.Windows.Forms.Button();
            this.panelOne = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbAuto = new System.Windows.Forms.RadioButton();
            this.rdbBack = new System.Windows.Forms.RadioButton();
            this.rdbMain = new System.Windows.Forms.RadioButton();
            this.chkCP = new System.Windows.Forms.CheckBox();
            this.btnNextOne = new System.Windows.Forms.Button();
            this.bgwInstall = new System.ComponentModel.BackgroundWorker();
            this.bgwRollback = new System.ComponentModel.BackgroundWorker();
            this.panlMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picCloser)).BeginInit();
            this.panlThree.SuspendLayout();
            this.panlTwo.SuspendLayout();
            this.panelOne.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCloser
            // 
            this.picCloser.Click += new System.EventHandler(this.picCloser_Click);
            // 
            // panlThree
            // 
            this.panlThree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panlThree.Controls.Add(this.btnFinish);
            this.panlThree.Controls.Add(this.txtInfo);
            this.panlThree.Controls.Add(this.lblInfo);
            this.panlThree.Controls.Add(this.progressBar1);
            this.panlThree.Location = new System.Drawing.Point(436, 213);
            this.panlThree.Name = "panlThree";
            this.panlThree.Size = new System.Drawing.Size(744, 350);
            this.panlThree.TabIndex = 1;
            // 
            // btnFinish
            // 
            this.btnFinish.BackColor = System.Drawing.Color.White;
            this.btnFinish.Enabled = false;
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFinish.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.btnFinish.Location = new System.Drawing.Point(577, 288);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(143, 38);
            this.btnFinish.TabIndex = 8;
            this.btnFinish.Text = "安装完成";
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.DarkGray;
            this.txtInfo.ForeColor = System.Drawing.Color.White;
            this.txtInfo.Location = new System.Drawing.Point(21, 9);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(700, 253);
            this.txtInfo.TabIndex = 9;
            this.txtInfo.Text = "\r\n";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.Black;
            this.lblInfo.Location = new System.Drawing.Point(20, 286);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(119, 12);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "正在加载相关文件...";
            this.lblInfo.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(21, 269);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(700, 12);
            this.progressBar1.TabIndex = 0;
            // 
            // panlTwo
            // 
            this.panlTwo.Controls.Add(this.label2);
            this.panlTwo.Controls.Add(this.btnReturnTwo);
            this.panlTwo.Controls.Add(this.btnPath);
            this.panlTwo.Controls.Add(this.lblSetupPath);
            this.panlTwo.Controls.Add(this.txtPath);
            this.panlTwo.Controls.Add(this.btnNextTwo);
            this.panlTwo.Location = new System.Drawing.Point(600, 18);
            this.panlTwo.Name = "panlTwo";
            this.panlTwo.Size = new System.Drawing.Size(720, 325);
            this.panlTwo.TabIndex = 16;
            this.panlTwo.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(48, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(292, 34);
            this.label2.TabIndex = 17;
            this.label2.Text = "提醒：请选择英文目录";
            // 
            // btnReturnTwo
            // 
            this.btnReturnTwo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReturnTwo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturnTwo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnTwo.ForeColor = System.Drawing.Color.Gray;
            this.btnReturnTwo.Location = new System.Drawing.Point(51, 233);
            this.btnReturnTwo.Name = "btnReturnTwo";
            this.btnReturnTwo.Size = new System.Drawing.Size(110, 37);
            this.btnReturnTwo.TabIndex = 10;
            this.btnReturnTwo.Text = "返回";
            this.btnReturnTwo.UseVisualStyleBackColor = false;
            this.btnReturnTwo.Click += new System.EventHandler(this.btnReturnTwo_Click);
            // 
            // btnPath
            // 
            this.btnPath.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.btnPath.Location = new System.Drawing.Point(586, 84);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(88, 31);
            this.btnPath.TabIndex = 1;
            this.btnPath.Text = "浏 览";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // lblSetupPath
            // 
            this.lblSetupPath.AutoSize = true;
            this.lblSetupPath.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.lblSetupPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblSetupPath.Location = new System.Drawing.Point(48, 52);
            this.lblSetupPath.Name = "lblSetupPath";
            this.lblSetupPath.Size = new System.Drawing.Size(84, 19);
            this.lblSetupPath.TabIndex = 0;
            this.lblSetupPath.Text = "安装位置：";
            // 
            // txtPath
            // 
            this.txtPath.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtPath.Location = new System.Drawing.Point(51, 86);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(524, 27);
            this.txtPath.TabIndex = 0;
            this.txtPath.Text = "D:\\evmetor\\";
            // 
            // btnNextTwo
            // 
            this.btnNextTwo.BackColor = System.Drawing.Color.White;
            this.btnNextTwo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextTwo.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextTwo.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.btnNextTwo.Location = new System.Drawing.Point(484, 217);
            this.btnNextTwo.Name = "btnNextTwo";
            this.btnNextTwo.Size = new System.Drawing.Size(207, 56);
            this.btnNextTwo.TabIndex = 9;
            this.btnNextTwo.Text = "下一步";
            this.btnNextTwo.UseVisualStyleBackColor = false;
            this.btnNextTwo.Click += new System.EventHandler(this.btnNextTwo_Click);
            // 
            // panelOne
            // 
            this.panelOne.Controls.Add(this.btnNextOne);
            this.panelOne.Controls.Add(this.label1);
            this.panelOne.Controls.Add(this.panlTwo);
            this.panelOne.Controls.Add(this.groupBox1);
            this.panelOne.Controls.Add(this.chkCP);
            this.panelOne.Location = new System.Drawing.Point(0, 0);
            this.panelOne.Name = "panelOne";
            this.panelOne.Size = new System.Drawing.Size(744, 343);
            this.panelOne.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(55, 253);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(291, 43);
            this.label1.TabIndex = 16;
            this.label1.Text = "提醒：使用副收银、自助点餐与出品程序前，必须要先安装主收银并且要完成注册.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdbAuto);
            this.groupBox1.Controls.Add(this.rdbBack);
            this.groupBox1.Controls.Add(this.rdbMain);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(43, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(637, 94);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "安装类型";
            // 
            // rdbAuto
            // 
            this.rdbAuto.AutoSize = true;
            this.rdbAuto.Location = new System.Drawing.Point(327, 41);
            this.rdbAuto.Name = "rdbAuto";
            this.rdbAuto.Size = new System.Drawing.Size(92, 25);
            this.rdbAuto.TabIndex = 17;
            this.rdbAuto.Text = "自助点餐";
            this.rdbAuto.UseVisualStyleBackColor = true;
            // 
            // rdbBack
            // 
            this.rdbBack.AutoSize = true;
            this.rdbBack.Location = new System.Drawing.Point(193, 41);
            this.rdbBack.Name = "rdbBack";
            this.rdbBack.Size = new System.Drawing.Size(76, 25);
            this.rdbBack.TabIndex = 9;
            this.rdbBack.Text = "副收银";
            this.rdbBack.UseVisualStyleBackColor = true;
            // 
            // rdbMain
            // 
            this.rdbMain.AutoSize = true;
            this.rdbMain.Checked = true;
            this.rdbMain.Location = new System.Drawing.Point(48, 41);
            this.rdbMain.Name = "rdbMain";
            this.rdbMain.Size = new System.Drawing.Size(76, 25);
            this.rdbMain.TabIndex = 8;
            this.rdbMain.TabStop = true;
            this.rdbMain.Text = "主收银";
            this.rdbMain.UseVisualStyleBackColor = true;
            // 
            // chkCP
            // 
            this.chkCP.AutoSize = true;
            this.chkCP.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkCP.Location = new System.Drawing.Point(43, 155);
            this.chkCP.Name = "chkCP";
            this.chkCP.Size = new System.Drawing.Size(93, 25);
            this.chkCP.TabIndex = 11;
            this.chkCP.Text = "出品程序";
            this.chkCP.UseVisualStyleBackColor = true;
            this.chkCP.Visible = false;
            // 
            // btnNextOne
            // 
            this.btnNextOne.BackColor = System.Drawing.Color.White;
            this.btnNextOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextOne.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextOne.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.btnNextOne.Location = new System.Drawing.Point(473, 240);
            this.btnNextOne.Name = "btnNextOne";
            this.btnNextOne.Size = new System.Drawing.Size(207, 56);
            this.btnNextOne.TabIndex = 10;
            this.btnNextOne.Text = "下一步";
            this.btnNextOne.UseVisualStyleBackColor = false;
            this.btnNextOne.Click += new System.EventHandler(this.btnNextOne_Click);
            // 
            // bgwInstall
            // 
            this.bgwInstall.WorkerReportsProgress = true;
            this.bgwInstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwInstall_DoWork);
            this.bgwInstall.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwInstall_ProgressChanged);
            this.bgwInstall.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwInstall_RunWorkerCompleted);
            // 
            // bgwRollback
            // 
            this.bgwRollback.WorkerReportsProgress = true;
            this.bgwRollback.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRollback_DoWork);
            this.bgwRollback.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwRollback_ProgressChanged);
            this.bgwRollback.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRollback_RunWorkerCompleted);
            // 
            // panlMain
            // 
            this.panlMain.Controls.Add(this.panelOne);
            this.panlMain.Controls.Add(this.panlThree);
            this.panlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlMain.Location = new System.Drawing.Point(0, 118);
            this.panlMain.Name = "panlMain";
            this.panlMain.Size = new System.Drawing.Size(744, 343);
            this.panlMain.TabIndex = 12;
            // 
            // FrmInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(744, 461);
            this.Controls.Add(this.panlMain);
            this.Name = "FrmInstall";
            this.Load += new System.EventHandler(this.FrmInstall_Load);
            this.Controls.SetChildIndex(this.panlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picCloser)).EndInit();
            this.panlThree.ResumeLayout(false);
            this.panlThree.PerformLayout();
            this.panlTwo.ResumeLayout(false);
            this.panlTwo.PerformLayout();
            this.panelOne.ResumeLayout(false);
            this.panelOne.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
