/*
 * Starts the application in a fixed sequence. If it is not running as administrator and is
 * installed on the system disk, it relaunches itself elevated; it then enforces a single running
 * instance and checks for an update. If the user accepts an update, the system-config database is
 * backed up and the update form runs in place of the main program. Otherwise resource DLLs are
 * registered, global exception handlers are hooked, and a login dialog chooses which main form
 * runs. CheckUpdateLoad limits automatic checks to once per seven days, using a date kept in the
 * registry through ProcOneBuyerInvoListFrm helpers.
 */
using System;
using System.Text;
using EleInvoiceListHelper;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using Update;
using SQLiteUtil;
using System.IO;
using Utility;
using System.Resources;

namespace EleInvoicePrint
{
        static class Program
    {
        /// <summary>
        /// The mutex is held in a static field so it stays referenced for the process lifetime, and
        /// the named mutex stays owned while the app runs.
        /// </summary>
        public static Mutex mutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {

            #region 检测是否拥有管理员权限， 且软件安装系统盘，如果是则以管理员权限运行
            // Elevation is tried only when both conditions hold: the process is not elevated and
            // the base directory lies on the system disk.
            if (!UtilityHeper.IsAdministrator() && AppDomain.CurrentDomain.BaseDirectory.StartsWith(UtilityHeper.CurPcSysDisk))
            {

                try
                {
                    ProcessStartInfo proStartInfo = new ProcessStartInfo();
                    proStartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    proStartInfo.FileName = Application.ExecutablePath;
                    // Verb only takes effect when UseShellExecute is true. The "runas" verb asks
                    // the shell to start the copy elevated.
                    proStartInfo.UseShellExecute = true;
                    proStartInfo.Verb = "runas"; ////WIN7、VISTA管理员运行使用
                    Process proc = new Process();
                    proc.StartInfo = proStartInfo;
                    proc.Start();
                    // The current process ends as soon as the elevated copy has started. If Start
                    // throws, for example because the user declines the prompt, the kill is
                    // skipped and control enters the catch.
                    Process.GetCurrentProcess().Kill();

                }
                catch (Exception )
                {
                    //1.3.6问题记录：WIN7请求管理员身份点击“否”，无法再正常启动
                    if (MessageBox.Show("软件当前的安装路径为系统盘【" + UtilityHeper.CurPcSysDisk.Substring(0, 1) + "盘】，且软件未以管理员身份运行，可能无法正常使用软件！\r\n解决方法如下：" +
                        "\r\n方法1：将软件重新安装系统盘【" + UtilityHeper.CurPcSysDisk.Substring(0, 1) + "盘】以外的路径下；\r\n方法2：设置软件以管理员身份打开软件；\r\n如有疑问，请咨询软件服务人员！\r\n是否先关闭软件？", "加载提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
                        DialogResult.Yes)
                    {
                        // Answering No leaves startup running without elevation.
                        Environment.Exit(0);
                    }
                }

            }
            #endregion


            bool ret;
            // Passing initiallyOwned as true sets ret to true only when this call created the
            // mutex. If another process already holds a mutex named after the product, ret is
            // false.
            mutex = new System.Threading.Mutex(true, Application.ProductName, out ret);
            // SingleInstance.IsFirst must also pass. The && means it is not called when the mutex
            // check has already failed.
            ret = ret && SingleInstance.IsFirst(Application.ProductName);
            if (!ret)
            {
                MessageBox.Show("程序已经运行！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }


            //检查新版本
            if (CheckUpdateLoad(false))
            {
                //自动备份数据库(防止更新出错或不成功，安装新版本重置数据库)
                bool fAutoSaveSysCfgDbOk = false;
                string errInfo = "";
                try
                {
                    // If DbBackup throws, fAutoSaveSysCfgDbOk stays false and the exception
                    // message is appended to the warning shown below.
                    fAutoSaveSysCfgDbOk = SQLiteHelper.DbBackup(SQLiteHelper.SysConfDbName, ".rec", SQLiteHelper.DbAutoBakupPath);
                }
                catch (Exception ex)
                {
                    errInfo = "\r\n" + ex.Message;
                }

                if (!fAutoSaveSysCfgDbOk)
                {
                    MessageBox.Show("数据库自动备份失败！" + errInfo + "\r\n先版本安装前请手工备份，避免数据丢失！", "数据库备份", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // On this path the update form replaces the main form, and the login dialog is
                // never shown.
                EtcInvoiceManage.UpdateForm.fNeedContinueUpd = true;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new EtcInvoiceManage.UpdateForm());
            }
            else
            {
                // Resource DLLs are registered before any form is created.
                LoadResoureDll.RegistDLL("*.dll");
                try
                {
                    // CatchException sends UI-thread exceptions to the ThreadException handler
                    // instead of the default dialog. This mode has to be set before any window is
                    // created.
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    
                    
                    #region 启动登录界面
                    
                    // 登录验证
                    LoginFrm log = new LoginFrm();
                    // The login form runs modally, outside Application.Run. A Yes result starts
                    // the single-buyer form and No starts the multi-buyer form. Any other result
                    // lets Main return, which ends the process.
                    log.ShowDialog();
                    if (log.DialogResult == DialogResult.Yes)
                    {
                        Application.Run(new ProcOneBuyerInvoListFrm());
                    }
                    else if (log.DialogResult == DialogResult.No)
                    {
                        Application.Run(new ProcMultiBuyerInvoListFrm());
                    }
                    #endregion
                    
                }
                catch (Exception ee)
                {
                    // This catches exceptions thrown while the login or main form is being set up
                    // or run. Since ee is non-null, the empty fallback text is never shown.
                    MessageBox.Show(GetExceptionMsg(ee, string.Empty), "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        public static string CurLoginUserEmail = "";
        public static string CurPcKeyId = "";
        public static string CurPcPubIp = "";
        public static string ErrMsgChkLoginStat = "";
        public static string EndDateDisp = "";


        //检查软件版本，启动软件升级
         public static bool CheckUpdateLoad(bool fManualChk)
        {
            // The method returns true only when a newer version is found and the user accepts it.
            // Passing fManualChk as true skips the seven-day limit and reports when the version is
            // already current.
            bool fUpdate = false;

            // Without AutoUpdate.exe beside the executable, no check happens, even a manual one,
            // and the stored date is left unchanged.
            if(!File.Exists(Application.StartupPath + "\\AutoUpdate.exe"))
            {
                return false;
            }

            if(!fManualChk)
            {
                #region 1.4.0版本添加：限制7天检测一次更新
                // Worked example: if the stored date is the 1st at noon, an automatic start before
                // the 8th at noon returns false without contacting the update source.
                string lastChkDateStr = ProcOneBuyerInvoListFrm.ReadReg(ProcOneBuyerInvoListFrm.RegPath, "ChkUpdDate");
                if (lastChkDateStr.Trim().Length > 0)
                {
                    DateTime lastChkDate;
                    if (DateTime.TryParse(lastChkDateStr, out lastChkDate))
                    {
                        if (DateTime.Compare(DateTime.Now, lastChkDate.AddDays(7)) < 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // An unparseable stored date is overwritten with the current time, and the
                        // check still proceeds this time. Both the write and the parse use the
                        // current culture's date format.
                        ProcOneBuyerInvoListFrm.ModifyReg(ProcOneBuyerInvoListFrm.RegPath, "ChkUpdDate", System.DateTime.Now.ToString(), false);
                    }
                }
                else
                {
                    // When no date is stored yet, the current time is recorded and the check runs.
                    ProcOneBuyerInvoListFrm.ModifyReg(ProcOneBuyerInvoListFrm.RegPath, "ChkUpdDate", System.DateTime.Now.ToString(), false);
                }
                #endregion
            }

            try
            {
                // SoftUpdate is built from the executable path and product name, and its IsUpdate
                // value decides whether a newer version exists.
                EtcInvoiceManage.UpdateForm.AppUpdHelper = new SoftUpdate(Application.ExecutablePath, Application.ProductName);
                if (EtcInvoiceManage.UpdateForm.AppUpdHelper.IsUpdate)
                {
                    // The current version shown here is read by loading the assembly at the
                    // helper's LoadFile path.
                    if (MessageBox.Show("检查到新版本！\r\n当前版本：" + System.Reflection.Assembly.LoadFrom(EtcInvoiceManage.UpdateForm.AppUpdHelper.LoadFile).GetName().Version +
                        "\r\n新版本：" + EtcInvoiceManage.UpdateForm.AppUpdHelper.NewVerson + "\r\n是否更新？", "版本检查", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                    {
                        fUpdate = true;
                    }
                    else
                    {
                        fUpdate = false;
                        // When the user declines, the helper is cleared, so UpdateForm holds no
                        // pending update.
                        EtcInvoiceManage.UpdateForm.AppUpdHelper = null;
                    }
                }
                else
                {
                    if (fManualChk)
                        MessageBox.Show("已是最新版本！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                //2018-09-12记录：检查更新后都记录最后检查日期
                ProcOneBuyerInvoListFrm.ModifyReg(ProcOneBuyerInvoListFrm.RegPath, "ChkUpdDate", System.DateTime.Now.ToString(), false);
            }
            catch (Exception ex)
            {
                // A failure here, including a network error, is logged and treated as "no update",
                // so startup goes on to login. The stored date is not refreshed in this case,
                // because that write sits inside the try.
                ProcOneBuyerInvoListFrm.AppendNewData2TxtFile(ProcOneBuyerInvoListFrm.ErrLogFile, 
                    DateTime.Now.ToString() + "   软件更新检查失败，请检查网络连接！   错误信息：" + ex.Message);

                fUpdate = false;
            }

            return fUpdate;
        }


        //获取异常信息
        static void Application_ThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            // backStr is used only when the exception is null, so for a thread exception the
            // event-args text is normally ignored.
            MessageBox.Show(GetExceptionMsg(e.Exception, e.ToString()), "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception. In that case the as cast yields null, and
            // the message falls back to the event-args text.
            MessageBox.Show(GetExceptionMsg(e.ExceptionObject as Exception, e.ToString()), "系统错误",MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// The message is built from a header line and the current time. It then adds either the
        /// exception's type name and message, or a single fallback line carrying backStr when ex is
        /// null.
        /// </summary>
        private static string GetExceptionMsg(Exception ex, string backStr)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("异常信息");
            sb.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                sb.AppendLine("【异常类型】：" + ex.GetType().Name);
                sb.AppendLine("【异常信息】：" + ex.Message);
            }
            else
            {
                sb.AppendLine("【未处理异常】：" + backStr);
            }
            return sb.ToString();
        }
    }
}
