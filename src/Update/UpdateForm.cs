using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Update;

namespace EtcInvoiceManage
{
    /// <summary>
    /// 软件升级窗体：启动升级程序AutoUpdate.exe（传入产品名称和新版本号）后关闭，由升级程序完成升级
    /// </summary>
    public class UpdateForm : Form
    {
        public static bool fNeedContinueUpd = false;
        public static SoftUpdate AppUpdHelper = null;

        private readonly Label tipsLab;

        public UpdateForm()
        {
            Text = "软件升级";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            tipsLab = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "正在启动升级程序，请稍等..." };
            Controls.Add(tipsLab);
            Shown += UpdateForm_Shown;
        }

        private void UpdateForm_Shown(object sender, EventArgs e)
        {
            Refresh();
            if (fNeedContinueUpd && AppUpdHelper != null)
            {
                try
                {
                    Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, "AutoUpdate.exe"),
                        "\"" + Application.ProductName + "\" \"" + AppUpdHelper.NewVerson + "\"") { UseShellExecute = false, WorkingDirectory = Application.StartupPath });
                }
                catch (Exception ex)
                {
                    MessageBox.Show("升级程序启动失败！\r\n" + ex.Message, "软件升级", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            fNeedContinueUpd = false;
            Close();
        }
    }
}
