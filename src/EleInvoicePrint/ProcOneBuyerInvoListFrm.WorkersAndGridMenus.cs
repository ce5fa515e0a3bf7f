/*
 * Runs the invoice list check on a BackgroundWorker and reports its outcome, and handles the
 * form's smaller events: saving settings, grid context menus for buyers and product codes, seller
 * search and a timed USB key check. CheckListDoWork runs off the UI thread and makes every control
 * change through Invoke. It stores the check result in CurProdListChkRes, which CheckListCompleted
 * later reads on the UI thread to pick exactly one message. CheckListProgressChanged moves the
 * progress bar, or requests cancellation once fUserCloseWindform is set. The buyer, seller and
 * product code handlers read and write tables in the SQLite config database through SQLiteHelper,
 * and settings are written to the XML config file under config/.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using SQLiteUtil;
using System.Drawing.Text;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using Loading;
using MessageBoxExHelper;
using EleInvoiceListHelper;
using rsaHelper;
using Utility;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region 后台线程检查清单
        /// <summary>
        /// 执行的后台线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void CheckListDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker's argument is an optional bool. When RunWorkerAsync is called without
                // one, the check runs with fIsInvoListTest false.
                bool fIsInvoListTest;
                if (e.Argument != null)
                    fIsInvoListTest = (bool)e.Argument;
                else
                    fIsInvoListTest = false;
                // This runs on the worker thread: the progress bar and the grid are set on the UI thread.
                this.Invoke(new Action(() =>
                {
                    if (fIsInvoListTest == false)
                    {
                        // The bar's Maximum is the grid's row count, and CheckListProgressChanged
                        // ignores any report above it.
                        ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount;
                        ProcSetpTspb.Minimum = 0;
                        ProcSetpTspb.Value = 0;
                        ProcSetpTspb.Visible = true;
                    }
                    else
                    {
                        ProcSetpTspb.Visible = false;
                    }
                    ProcSetpTspb.Maximum = InvoProdListPrevDgv.RowCount;
                    ProcSetpTspb.Minimum = 0;
                    ProcSetpTspb.Value = 0;
                    ProcSetpTspb.Visible = true;
                    // The grid stays hidden while CheckListMsgValid runs and is shown again as
                    // soon as it returns.
                    InvoProdListPrevDgv.Visible = false;
                }));
                CurProdListChkRes = new ProdListChkResStruct();
                //开始检查
                CurProdListChkRes = CheckListMsgValid(this.CheckxcelListBgWorker, ref e, fIsInvoListTest);
                this.Invoke(new Action(() => InvoProdListPrevDgv.Visible = true));

                // Only a failed product code lookup needs user interaction here;
                // CheckListCompleted reports every other flag in the result.
                if (CurProdListChkRes.fGetProdCodeFail == true)
                {
                    // 下面代码加入委托，避免跨线程调用的错误
                    //由于在线程中，需在主线程中弹出查找不到编码的提示   
                    this.Invoke(new Action(() =>
                    {
                        //判断开关是否打开，如果未打开，则弹出提示信息框
                        if (this.BatchQryCodeEnCb.Checked == false)
                        {
                            // With the batch switch off, the user is only warned, and
                            // fGetProdCodeFail stays as the check set it.
                            MessageBoxEx.Show(this, "Excel清单中部分商品的税收分类编码未填写且软件匹配失败！\r\n" +
                                "匹配赋码失败的主要原因：\r\n" +
                                "1、该商品编码信息未导入或添加到开票助手软件中！\r\n" +
                                "2、Excel中填写的商品名称和规格与开票助手软件中的商品名称和规格不一致！\r\n" +
                                "3、如需使用自动批量智能赋码功能，请咨询软件服务人员！\r\n请确认以上原因！\r\n如果多次尝试赋码仍然失败，建议手工填写商品编码！", "编码匹配提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                        else
                        {
                            DialogResult ClickRes;     //单击的结果
                            //弹出对话框给出提示
                            ClickRes = MessageBoxEx.Show(this, 
                                "Excel清单中部分商品的税收分类编码未填写且软件使用本地编码匹配失败！\r\n是否使用自动批量智能赋码功能？\r\n说明：自动批量智能赋码功能为增值功能，非本软件标准功能，" +
                                "具体请咨询软件服务人员！", "编码匹配提示",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Answering No, a failed login or a partial batch result all set
                            // CurProdListChkRes.fGetProdCodeFail, so CheckListCompleted then shows
                            // the red-cell warning.
                            if (ClickRes == DialogResult.Yes)
                            {
                                //判断是否已经登录账户
                                if (fBatchQyCodeLoginState == false)
                                {
                                    //弹出登录窗口
                                    AutoGetTaxCodeForm mAutoGetTaxCodeForm = new AutoGetTaxCodeForm();
                                    // The closed handler is attached before ShowDialog, and
                                    // fBatchQyCodeLoginState is read again after the modal dialog
                                    // returns. Any change the login form makes to it therefore
                                    // takes effect in this same pass.
                                    mAutoGetTaxCodeForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoGetTaxCodeForm_FormClosed);
                                    mAutoGetTaxCodeForm.ShowDialog();
                                }
                                //进行批量赋码
                                if (fBatchQyCodeLoginState == true)
                                {
                                    int SeccGetCodeCnt = 0;
                                    //说明登录成功
                                    try
                                    {
                                        // BatchQryCodeFromServ runs under the loading overlay and
                                        // returns how many rows received a code. Through its ref
                                        // argument it can also set
                                        // CurProdListChkRes.fProdCodeIsOilTaxCode.
                                        LoadingHelper.ShowLoading("正在智能编码\r\n请稍等。。。", (o) =>
                                        {
                                            SeccGetCodeCnt = BatchQryCodeFromServ(ref CurProdListChkRes.fProdCodeIsOilTaxCode);
                                        }, null);
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception leaves SeccGetCodeCnt at 0, so the
                                        // comparison below treats the batch as failed whenever at
                                        // least one row was waiting for a code.
                                        MessageBoxEx.Show(this, "自动批量智能赋码失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    // Success means every entry in InvoPrevDgvNoList got a code.
                                    // With 12 entries, a count of 12 passes and a count of 11
                                    // counts as failure.
                                    if (SeccGetCodeCnt == this.InvoPrevDgvNoList.Count)
                                    {
                                        fGetProdCodeFail = false;
                                        // On full success the form's fGetProdCodeFail is cleared
                                        // first. It is set again if any code cell in column 8 with
                                        // a white background holds a value beginning with 10701;
                                        // such a cell is painted SeaGreen, the colour
                                        // CheckListCompleted describes as the oil category.
                                        LoadingHelper.ShowLoading("智能编码成功，正在检查编码！\r\n请稍等。。。", (o) =>
                                        {
                                            //遍历查找编码为石油类编码的行，显示在界面上
                                            for (int RowCnt = 0; RowCnt < InvoProdListPrevDgv.RowCount; RowCnt++)
                                            {
                                                if (InvoProdListPrevDgv.Rows[RowCnt].Cells[8].Style.BackColor == System.Drawing.Color.White)
                                                {
                                                    if ((InvoProdListPrevDgv.Rows[RowCnt].Cells[8].Value == null ? ""
                                                               : InvoProdListPrevDgv.Rows[RowCnt].Cells[8].Value.ToString().Trim()).StartsWith("10701"))
                                                    {
                                                        InvoProdListPrevDgv.Rows[RowCnt].Cells[8].Style.BackColor = System.Drawing.Color.SeaGreen;
                                                        fGetProdCodeFail = true;
                                                    }
                                                }
                                            }
                                        }, null);
                                    }
                                    else
                                        this.CurProdListChkRes.fGetProdCodeFail = true;
                                }
                                else
                                    this.CurProdListChkRes.fGetProdCodeFail = true;
                            }
                            else
                                //说明用户没有填写编码，属于非法项
                                this.CurProdListChkRes.fGetProdCodeFail = true;
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the worker. It is passed on, so the completion handler
                // reports it instead of a clean check.
                System.Console.WriteLine(ex.Message);
                // A bare throw keeps the original stack trace in the exception that reaches
                // e.Error.
                throw;
            }
        }

        /// <summary>
        /// 进程刷新进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CheckListProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // While the window is open, a report moves the bar unless it is above Maximum; with 40
            // rows, a report of 41 is dropped. Once fUserCloseWindform is set, each report
            // requests cancellation instead. CancelAsync only sets CancellationPending, which the
            // running check has to look at itself.
            if (fUserCloseWindform == false)
            {
                if (e.ProgressPercentage <= ProcSetpTspb.Maximum)
                    ProcSetpTspb.Value = e.ProgressPercentage;
            }
            else
            {
                this.CheckxcelListBgWorker.CancelAsync();
            }
        }

        /// <summary>
        /// 进程执行完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CheckListCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // After the user has closed the window, this handler touches no controls and shows no
            // message.
            if (fUserCloseWindform == true)
                return;
            InvoProdListPrevDgv.PerformLayout();
            //更新图形数据
            InvoProdListPrevDgv.Visible = true;
            this.Refresh();

            // Clears the import and row-change flags and re-enables the buttons that
            // tabControl1_Selecting checks, so tab switching works again.
            fInvoListRowChg = false;
            fImportingXls = false;
            ProcSetpTspb.Visible = false;
            ProcSetpTspb.Value = 0;
            this.ImportExcelFileBtn.Enabled = true;
            this.RetryChkListBtn.Enabled = true;
            this.Conv2XmlBtn.Enabled = true;
            this.AddInvoListRowBtn.Enabled = this.DeleInvoListRowBtn.Enabled = true;
            // Totals are shown with two decimals, so 1234.5 becomes "1234.50".
            this.InHsHj_tb.Text = gTotalImpIncTaxAmnt.ToString("f2");
            this.InBhsHj_tb.Text = gTotalImpNoTaxAmnt.ToString("f2");
            this.InSeHj_tb.Text = gTotalImpTaxAmnt.ToString("f2");
            this.OpTipsLabTssl.Text = "检查完毕！";
            this.OpTipsLabTssl.ForeColor = System.Drawing.Color.Black;
            this.statusStrip1.Refresh();
            //弹出提示窗口表示已经完成
            if (e.Cancelled)
            {
                // Only one message is shown per run: cancellation takes priority over an error, an
                // error over a tax rate failure, and all of these over the colour summary below.
                MessageBoxEx.Show(this, "检查操作未完成！\r\n用户已终止清单检查！", "清单检查提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (e.Error != null)
            {
                MessageBoxEx.Show(this, "检查操作未完成！\r\n清单检查出错：" + e.Error.Message, "清单检查提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (CurProdListChkRes.fCurRowTaxRateErr == true)
            {
                // A tax rate that is missing and could not be found gets its own message, and no
                // colour summary is shown in that case.
                MessageBoxEx.Show(this, "Excel清单中部分商品的税率未填写且软件自动查找税率失败\r\n请检查标红单元格所对应的商品信息是否已导入本系统！", "清单检查提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Builds one line for each colour that applies, joined by \r\n. If both the
                // invoice limit and oil code flags are set, the text is the yellow line, a line
                // break, then the green line.
                bool fStopFlag = false;
                //检查到错误则弹出提示框
                string errMsgBox = "";
                // Any of these flags gives the red-cell line, including a code lookup failure left
                // by CheckListDoWork.
                if (CurProdListChkRes.fCurRowProdNameErr || CurProdListChkRes.fCurRowProdTypeErr ||
                        CurProdListChkRes.fCurRowCntErr || CurProdListChkRes.fCurRowPriceErr ||
                        CurProdListChkRes.fCurRowAmntErr || CurProdListChkRes.fCurRowTaxRateErr ||
                        CurProdListChkRes.fGetProdCodeFail || CurProdListChkRes.fCurRowProdTaxCodeErr ||
                        CurProdListChkRes.fSplitAmntLastRowAmntExsitDiff)
                {
                    errMsgBox = "标识红色表示该单元格的数据格式错误或不符合要求";
                    fStopFlag = true;
                }
                if (CurProdListChkRes.fCurRowAmntOvInvoLimit == true)
                {
                    errMsgBox = (fStopFlag == true) ? errMsgBox + "\r\n" : errMsgBox;
                    errMsgBox = errMsgBox + "标识黄色表示该行商品金额超过软件设定的发票限额";
                    fStopFlag = true;
                }
                //check4，小数点位数
                if (CurProdListChkRes.fProdAmntDotCntMore2Bit == true)
                {
                    errMsgBox = (fStopFlag == true) ? errMsgBox + "\r\n" : errMsgBox;
                    errMsgBox = errMsgBox + "标识橘黄色表示该行商品金额的小数点位数多余2位";
                    fStopFlag = true;
                }
                //check5，石油类编码
                if (CurProdListChkRes.fProdCodeIsOilTaxCode == true)
                {
                    errMsgBox = (fStopFlag == true) ? errMsgBox + "\r\n" : errMsgBox;
                    errMsgBox = errMsgBox + "标识绿色表示该行商品编码为石油类";
                    fStopFlag = true;
                }
                if (CurProdListChkRes.fProdCodeIsUpperLevelClass == true)
                {
                    errMsgBox = (fStopFlag == true) ? errMsgBox + "\r\n" : errMsgBox;
                    errMsgBox = errMsgBox + "标识紫色表示该行商品编码为为大类编码";
                    fStopFlag = true;
                }
                // Any flagged colour ends with this warning, and the success message is then not
                // shown.
                if (fStopFlag == true)
                {
                    MessageBoxEx.Show(this, "Excel表格中部分单元格中的数据格式不符合要求！\r\n" + errMsgBox + "\r\n请确认！", "清单检查提示",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //如果检查完毕没有发现错误则提示成功
                MessageBoxEx.Show(this, "检查完毕，未检测到错误数据！\r\n助手软件检查仅为辅助检查，具体以开票软件导入结果为准！", "清单检查提示",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region

        private void SplitProdPriceDoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            SplitProdPriceBgw = new BackgroundWorker();
            SplitProdPriceBgw.WorkerSupportsCancellation = true;
            SplitProdPriceBgw.WorkerReportsProgress = true;
            SplitProdPriceBgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SplitProdPriceDoWork);
            SplitProdPriceBgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SplitProdPriceProgressChanged);
            SplitProdPriceBgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SplitProdPriceCompleted);
            SplitProdPriceBgw.RunWorkerAsync();
        }

        /// <summary>
        /// 进程刷新进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplitProdPriceProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// 进程执行完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplitProdPriceCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        #endregion




        /// <summary>
        /// Cancelling Selecting keeps the current tab while all three list buttons are disabled.
        /// CheckListCompleted turns them back on.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            //如果开票界面和清单界面的读写按钮没有使能则说明，正在操作，则禁止切换标签
            if (ImportExcelFileBtn.Enabled == false && RetryChkListBtn.Enabled == false && Conv2XmlBtn.Enabled == false)
                e.Cancel = true;
        }
        /// <summary>
        /// Stopping the timer makes each pause in typing produce exactly one tick. Each of skr, fhr
        /// and kpr is written only when its trimmed text differs from the stored value, so an
        /// unchanged box causes no file write.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            timer2.Enabled = false;
            if (!GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "skr").Trim().Equals(skr_output_tb.Text.Trim()))
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "skr", skr_output_tb.Text.Trim());
            if (!GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fhr").Trim().Equals(fhr_output_tb.Text.Trim()))
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fhr", fhr_output_tb.Text.Trim());
            if (!GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "kpr").Trim().Equals(kpr_output_tb.Text.Trim()))
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "kpr", kpr_output_tb.Text.Trim());
        }

        /// <summary>
        /// Stop followed by Start restarts the countdown, so every keypress moves the save back by
        /// a full interval; five quick keypresses lead to a single save after the last one.
        /// </summary>
        private void skr_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer2.Stop();
            timer2.Start();
        }

        /// <summary>
        /// Uses the same restart as skr_output_tb_KeyPress; all three boxes share timer2 and its
        /// one save.
        /// </summary>
        private void fhr_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer2.Stop();
            timer2.Start();
        }

        /// <summary>
        /// Uses the same restart as skr_output_tb_KeyPress.
        /// </summary>
        private void kpr_output_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            timer2.Stop();
            timer2.Start();
        }

        private void EnSplitSingleProdPriceOvLimitCb_MouseClick(object sender, MouseEventArgs e)
        {
            // Reads the box after the click has toggled it. Turning it on enables
            // AllowSlpitGoodsCntCb and restores its state from config; turning it off disables
            // both dependent controls but leaves their values unchanged.
            if(EnSplitSingleProdPriceOvLimitCb.Checked==true)
            {
                this.AllowSlpitGoodsCntCb.Enabled = true;
                string xmlcontent;
                xmlcontent= GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCnt");
                // Only the exact text "True", as bool.ToString writes it, counts as on; "true" or
                // an empty value leaves the box unchecked.
                if (xmlcontent=="True")
                {
                    this.AllowSlpitGoodsCntCb.Checked = true;
                    // DotCot stays 1 when the setting is blank. A non-blank value that
                    // int.TryParse cannot read sets it to 0, so "abc" selects index 0 and "3"
                    // selects index 3. The value must lie within the combo's item range.
                    int DotCot = 1;
                    this.GoogsCntDotCntCb.Enabled = true;
                    xmlcontent =  GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt");
                    if (xmlcontent.Trim().Length > 0)
                        int.TryParse(xmlcontent, out DotCot);
                    this.GoogsCntDotCntCb.SelectedIndex = DotCot;
                }
                else
                    this.AllowSlpitGoodsCntCb.Checked = false;
            }
            else
            {
                this.AllowSlpitGoodsCntCb.Enabled = false;
                this.GoogsCntDotCntCb.Enabled = false;
            }
        }

        #region 加密锁事件
        /// <summary>
        /// Works only on static state: mSoftkey, DevicePath, KeyType, keyid and fUsbKeyAuthInValid.
        /// The timer is stopped for the whole check, so no further tick can start a check while one
        /// of its message boxes is open.
        /// </summary>
        internal static void ChkUsbKey(Form owner, Timer ChkUsbKeyTimer)
        {
            bool fFindUsbKey = false;
            System.Int16 rc, i;
            string template = "";
            ChkUsbKeyTimer.Stop();
            // Probes ports 0 to 9 and stops at the first one for which FindPort returns 0;
            // DevicePath keeps whatever that call set.
            for (i = 0; i < 10; i++)
            {
                rc = mSoftkey.FindPort(i, ref DevicePath);
                if (rc == 0)
                {
                    fFindUsbKey = true;
                    break;
                }
            }
            // When KeyType is USB_KEY, a missing key shows an error and ends the process with exit
            // code 0. For any other KeyType the key is optional and is examined only when one is
            // found.
            if (KeyType == KEY_TYPE.USB_KEY)      //已有的USB硬件加密锁检查代码
            {
                if (fFindUsbKey == false)
                {
                    MessageBoxEx.Show(owner, "未检测到加密锁！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(0);
                }
            }
            else
            {
                //说明插入了加密锁
                if (fFindUsbKey == true && fUsbKeyAuthInValid == false)
                {
                    // Once fUsbKeyAuthInValid is set, later ticks skip this block, so the
                    // revoked-key warning appears at most once per run.
                    rc = readstringex(ref template, 50, "ffffffff", "ffffffff");
                    if (rc == 0)
                    {
                        if (template == "FFFFFFFFFFFFFFFF")
                        {
                            fUsbKeyAuthInValid = true;
                            MessageBoxEx.Show(owner, "软件检测到电脑已插入加密锁，但加密锁授权信息已作废！\r\n如有疑问请咨询软件服务人员！",
                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            string rNdString = string.Empty;
                            try
                            {
                                // The decrypted text is a comma-separated record. Field 2 must be
                                // one of three accepted software type values, and field 1 is
                                // compared with the key's id. Any exception thrown in this block
                                // is swallowed, and the timer is then restarted.
                                rNdString = rsaHelper.RSACrypt.decryptData(template, privatekey, "UTF-8");
                                if (!rNdString.Equals(string.Empty))
                                {
                                    string[] usbKeyMsg = rNdString.Split(',');
                                    // Fewer than three fields, or a field 2 that matches none of
                                    // the three values, returns at once. That return skips the
                                    // ChkUsbKeyTimer.Start at the end, so the timer stays stopped.
                                    if (usbKeyMsg.Length < 3 || (!usbKeyMsg[2].Equals(SoftType.CommInvoExcel2XmlUsb) &&
                                                                            !usbKeyMsg[2].Equals("ETCUSB1001") &&
                                                                            !usbKeyMsg[2].Equals(SoftType.PrivonorAllSoftUsb)))
                                        return;
                                    short mRes;
                                    int ID0 = 0;
                                    int ID1 = 0;
                                    //获取序列号
                                    mRes = mSoftkey.GetID(ref ID0, ref ID1, DevicePath);
                                    if (mRes == 0)       //成功则调整序列号为16进制数
                                    {
                                        // Each half becomes eight upper-case hex digits: ID0
                                        // 0x1A2B and ID1 255 give "00001A2B000000FF". If GetID
                                        // fails, keyid keeps its earlier value.
                                        keyid = ID0.ToString("X8") + ID1.ToString("X8");
                                    }
                                    string mStrProDate = "";
                                    //获取加密锁的制造日期
                                    mRes = mSoftkey.GetProduceDate(ref mStrProDate, DevicePath);
                                    if (mRes != 0)
                                    {
                                        MessageBoxEx.Show(owner, "获取加密锁短ID错误。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    // When field 1 equals keyid, the UI thread's message loop
                                    // ends, Program.mutex is closed, and Application.Restart
                                    // launches a new instance.
                                    if (usbKeyMsg[1] == keyid)
                                    {
                                        Application.ExitThread();
                                        Program.mutex.Close();
                                        Application.Restart();
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            ChkUsbKeyTimer.Start();
        }

        #endregion
        /// <summary>
        /// Each double-click on the label toggles whether the form shows a maximize button.
        /// </summary>
        private void fplx_label_DoubleClick(object sender, EventArgs e)
        {
            if (this.MaximizeBox == true)
            {
                this.MaximizeBox = false;
            }
            else
            {
                this.MaximizeBox = true;
            }
        }

        /// <summary>
        /// Saves "xml" as InvoFileFormat when the button is checked after a mouse click. Selecting
        /// it by keyboard does not raise MouseClick.
        /// </summary>
        private void SelXmlFormatRb_MouseClick(object sender, MouseEventArgs e)
        {
            if (SelXmlFormatRb.Checked)
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileFormat", "xml");
        }

        /// <summary>
        /// Saves "excel" in the same way as SelXmlFormatRb_MouseClick.
        /// </summary>
        private void SelExcelFormatRb_MouseClick(object sender, MouseEventArgs e)
        {
            if (SelExcelFormatRb.Checked)
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileFormat", "excel");
        }

        /// <summary>
        /// Values come from the grid's first selected row, so that row must exist and its cells
        /// must be non-null. Cell 0 is the record id, and cells 1 to 5 map to gfjp, gfmc, gfsh,
        /// gfyhzh and gfdzdh.
        /// </summary>
        private void ModifyCustomerTsmi_Click(object sender, EventArgs e)
        {
            bool fJudgeUpdateRes;
            // A blank short name or blank name is rejected before anything is written, and the
            // matching input box in the management area gets focus.
            if (this.CustomerDgv.SelectedRows[0].Cells[1].Value.ToString().Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "购方简拼不能为空！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                gfxxgl_gfjp_tb.Focus();
                return;
            }
            if (this.CustomerDgv.SelectedRows[0].Cells[2].Value.ToString().Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "购方名称不能为空！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                gfxxgl_gfmc_tb.Focus();
                return;
            }
            SliteMultItems[] insertItems = new SliteMultItems[5];
            for (int i = 0; i < insertItems.Length; i++)
            {
                insertItems[i] = new SliteMultItems();
            }
            insertItems[0].name = "gfjp";
            insertItems[0].val = this.CustomerDgv.SelectedRows[0].Cells[1].Value.ToString().Trim();
            insertItems[1].name = "gfmc";
            insertItems[1].val = this.CustomerDgv.SelectedRows[0].Cells[2].Value.ToString().Trim();
            insertItems[2].name = "gfsh";
            insertItems[2].val = this.CustomerDgv.SelectedRows[0].Cells[3].Value.ToString().Trim();
            insertItems[3].name = "gfyhzh";
            insertItems[3].val = this.CustomerDgv.SelectedRows[0].Cells[4].Value.ToString().Trim();
            insertItems[4].name = "gfdzdh";
            insertItems[4].val = this.CustomerDgv.SelectedRows[0].Cells[5].Value.ToString().Trim();

            // Updates the gfxx row whose id equals cell 0; the returned bool decides between the
            // two messages below.
            fJudgeUpdateRes = SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx",
                   "id", this.CustomerDgv.SelectedRows[0].Cells[0].Value.ToString().Trim(), insertItems);
            if (fJudgeUpdateRes == true)
            {
                //刷新显示
                if (!gfmc_output_cb.Items.Contains(this.CustomerDgv.SelectedRows[0].Cells[2].Value.ToString().Trim()))
                {
                    // The dropdown and both auto-complete lists are rebuilt from the whole gfxx
                    // table only when the edited name is not yet in the dropdown, so renaming "A"
                    // to "B" reloads them and an unchanged name does not. Entries in
                    // gfjp_output_tb's list take the form short name, "|", name, such as
                    // "xyz|Name". The buyer input boxes are then cleared.
                    gfmc_output_cb.Items.Clear();
                    gfmc_output_cb.Items.Add("");
                    gfmc_output_cb.AutoCompleteCustomSource.Clear();
                    gfjp_output_tb.AutoCompleteCustomSource.Clear();
                    DataTable mTmpdatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx");
                    if (mTmpdatTab != null)
                    {
                        for (int i = 0; i < mTmpdatTab.Rows.Count; i++)
                        {
                            gfmc_output_cb.Items.Add(mTmpdatTab.Rows[i][2].ToString());
                            gfmc_output_cb.AutoCompleteCustomSource.Add(mTmpdatTab.Rows[i][2].ToString().Trim());
                            gfjp_output_tb.AutoCompleteCustomSource.Add(mTmpdatTab.Rows[i][1].ToString().Trim() + "|" + mTmpdatTab.Rows[i][2].ToString().Trim());
                        }
                        gfjp_output_tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    }
                    gfmc_output_cb.Refresh();
                    gfjp_output_tb.Text = "";
                    gfmc_output_cb.Text = "";
                    gfsh_output_tb.Text = "";
                    gfdzdh_output_tb.Text = "";
                    gfyhzh_ouput_tb.Text = "";
                }
                MessageBoxEx.Show(this, "修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "修改失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void CustomerDgv_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Header cells have index -1, so the menu appears only for data cells, at the mouse's
            // screen position.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                CustomerCms.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void DelCustomerTsmi_Click(object sender, EventArgs e)
        {
            if (CustomerDgv.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "请选择需要删除的行？", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            // The count is fixed before the loop, and each pass handles the first selected row.
            // Called on the UI thread, Invoke runs the delegate synchronously, so the loop ends
            // before the bar is hidden.
            int SelRowCnt = CustomerDgv.SelectedRows.Count;
            int DelRowsCnt = 0;
            SliteMultItems[] DelItems = new SliteMultItems[1];
            bool fRes;
            DelItems[0] = new SliteMultItems();
            DelItems[0].name = "id";
            DelItems[0].fFuzzyQuery = false;
            ProcSetpTspb.Maximum = SelRowCnt;
            ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Visible = true;
            this.Invoke(new Action(() =>
            {
                while (SelRowCnt > 0)
                {
                    ProcSetpTspb.Value++;
                    SelRowCnt--;
                    // Removing the grid row after a successful delete moves the next selected row
                    // to SelectedRows[0]. The dropdown entry and the "short name|name"
                    // auto-complete entry are removed using the same formats the reload builds.
                    DelItems[0].val = CustomerDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
                    fRes = SQLiteUtil.SQLiteHelper.SliteMultCondDelTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx", DelItems);
                    if (fRes == true)
                    {
                        gfmc_output_cb.Items.Remove(CustomerDgv.SelectedRows[0].Cells[2].Value.ToString());
                        gfjp_output_tb.AutoCompleteCustomSource.Remove(CustomerDgv.SelectedRows[0].Cells[1].Value.ToString() + "|" + CustomerDgv.SelectedRows[0].Cells[2].Value.ToString());
                        CustomerDgv.Rows.RemoveAt(CustomerDgv.SelectedRows[0].Index);
                        DelRowsCnt++;
                    }
                }
            }));
            ProcSetpTspb.Visible = false;
            if (DelRowsCnt > 0)
            {
                // The management input boxes are cleared only when at least one row was deleted.
                MessageBoxEx.Show(this, "已成功删除" + DelRowsCnt.ToString() + "条记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //删完后加载一下下拉菜单
                gfxxgl_gfjp_tb.Clear();
                gfxxgl_gfmc_tb.Clear();
                gfxxgl_gfsh_tb.Clear();
                gfxxgl_gfyhzh_tb.Clear();
                gfxxgl_gfdzdh_tb.Clear();
                gfmc_output_cb.Refresh();
                gfjp_output_tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }
        }

        /// <summary>
        /// Header cells have index -1, so the menu appears only over data cells.
        /// </summary>
        private void ProdTaxCodeDgv_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            //说明右键选中，显示右键菜单
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                ProdTaxCodeCms.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        private void ProdTaxCodeDelTsmi_Click(object sender, EventArgs e)
        {

            // Both a selected row and a current cell are required before the confirmation is
            // shown.
            if (ProdTaxCodeDgv.SelectedRows.Count == 0 || ProdTaxCodeDgv.CurrentCell == null)
            {
                MessageBoxEx.Show(this, "请选中需要删除的行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBoxEx.Show(this, "确定要删除选中行的数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }

            int DelRowsCnt = 0;
            bool fRes;      //查询结果
            //开始删除表格中的数据
            SliteMultItems[] item = new SliteMultItems[1];
            for (int i = 0; i < item.Length; i++)
            {
                item[i] = new SliteMultItems();
                item[i].fFuzzyQuery = false;
            }
            item[0].name = "id";
            ProcSetpTspb.Value = ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Maximum = ProdTaxCodeDgv.SelectedRows.Count;
            ProcSetpTspb.Visible = true;
            this.Invoke(new Action(() =>
            {
                // The loop runs until the selection is empty. Each pass deletes the first selected
                // row, and its grid row is removed only when the database delete succeeded;
                // otherwise the row is only unselected, so the loop moves on to the next one.
                while (ProdTaxCodeDgv.SelectedRows.Count > 0)
                {
                    item[0].val = ProdTaxCodeDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
                    fRes = SQLiteUtil.SQLiteHelper.SliteMultCondDelTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName,
                        "spbm", item);
                    if (fRes == true)
                    {
                        ProdTaxCodeDgv.Rows.RemoveAt(ProdTaxCodeDgv.SelectedRows[0].Index);
                        DelRowsCnt++;
                    }
                    else
                    {
                        ProdTaxCodeDgv.SelectedRows[0].Selected = false;
                    }
                    ProcSetpTspb.Value++;
                }
            })
           );
            try
            {
                // Reloads GoodsInfoDatTab from spbm so the in-memory table no longer holds the
                // deleted codes. If the read throws, the previous table is kept.
                GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch
            {

            }
            ProcSetpTspb.Visible = false;
            MessageBoxEx.Show(this, "成功删除" + DelRowsCnt + "条商品编码！", "删除提示",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void QrySellerInfoBtn_Click(object sender, EventArgs e)
        {
            DataTable qryRes = new DataTable();
            SellerInfoDgv.DataSource = null;
            SliteMultItems[] qrySlItem = new SliteMultItems[2];
            for (int i = 0; i < qrySlItem.Length; i++)
            {
                qrySlItem[i] = new SliteMultItems();
                qrySlItem[i].fFuzzyQuery = true;
            }
            qrySlItem[0].name = "xfmc";
            qrySlItem[0].val = xsfmcTb.Text.Trim();
            qrySlItem[1].name = "xfsh";
            qrySlItem[1].val = xsfshTb.Text.Trim();
            // The query runs under the loading overlay owned by this form. qryRes is read only
            // after ShowLoading returns.
            Loading.LoadingHelper.ShowLoading("正在查询中...", this, (o) =>
            {
                qryRes = SQLiteUtil.SQLiteHelper.SliteMultCondGetTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "xfxx", qrySlItem);
            }, null);
            // A null or empty result leaves the grid unbound, since DataSource was cleared above,
            // and shows the not-found message.
            if (qryRes != null && qryRes.Rows.Count > 0)
            {
                SellerInfoDgv.DataSource = qryRes.DefaultView;
                UtilityHeper.SetDgvDispNoFlash(ref SellerInfoDgv);
                SellerInfoDgv.Columns["id"].Visible = false;
                SellerInfoDgv.Columns["xfmc"].HeaderText = "销售方名称";
                SellerInfoDgv.Columns["xfsh"].HeaderText = "销售方税号";
                SellerInfoDgv.Columns["xfdzdh"].HeaderText = "地址电话";
                SellerInfoDgv.Columns["xfyhzh"].HeaderText = "开户行及账号";
                SellerInfoDgv.Columns["kpr"].HeaderText = "开票人";
                SellerInfoDgv.Columns["skr"].HeaderText = "收款人";
                SellerInfoDgv.Columns["fhr"].HeaderText = "复核人";
                // Columns xfyhzh2 to xfyhzh5 are renamed only when present, so a table without
                // them still displays.
                if (SellerInfoDgv.Columns.Contains("xfyhzh2"))
                    SellerInfoDgv.Columns["xfyhzh2"].HeaderText = "开户行及账号2";
                if (SellerInfoDgv.Columns.Contains("xfyhzh3"))
                    SellerInfoDgv.Columns["xfyhzh3"].HeaderText = "开户行及账号3";
                if (SellerInfoDgv.Columns.Contains("xfyhzh4"))
                    SellerInfoDgv.Columns["xfyhzh4"].HeaderText = "开户行及账号4";
                if (SellerInfoDgv.Columns.Contains("xfyhzh5"))
                    SellerInfoDgv.Columns["xfyhzh5"].HeaderText = "开户行及账号5";
                // label47 is hidden while results are shown; ClearSellerQryResBtn_Click shows it
                // again.
                this.label47.Visible = false;
                SellerInfoDgv.RowHeadersWidth = 60;
                SellerInfoDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                SellerInfoDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                SellerInfoDgv.ScrollBars = ScrollBars.Both;
                MessageBoxEx.Show(this, "查询到" + qryRes.Rows.Count.ToString() + "条数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBoxEx.Show(this, "未查询到匹配数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ClearSellerQryResBtn_Click(object sender, EventArgs e)
        {
            // Clears both the query boxes and the detail boxes and unbinds the grid, which brings
            // back the state from before any query.
            this.xsfmcTb.Clear();
            this.xsfshTb.Clear();
            this.xsfyhzhTb.Clear();
            this.xsfdzdhTb.Clear();
            this.xsfkprTb.Clear();
            this.xsfskrTb.Clear();
            this.xsffhrTb.Clear();
            SellerInfoDgv.DataSource = null;
            this.label47.Visible = true;
        }
    }
}
