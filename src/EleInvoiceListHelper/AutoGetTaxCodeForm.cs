/*
 * Collects a batch smart-coding account and password, sends them to the coding service through
 * BatchQryCodeLogin, and on success copies the login flag, user name, password and remaining count
 * into static fields of ProcOneBuyerInvoListFrm before closing with DialogResult.OK. Blank input,
 * a thrown error or a rejected login each show a warning and leave the dialog open with those
 * shared fields untouched. The cancel button closes with DialogResult.Cancel. BatchQryCodeLogin is
 * public and static, so it can also be called without showing the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EleInvoicePrint;
using GetCodeFromServHelper;
using MessageBoxExHelper;
using Newtonsoft.Json.Linq;

namespace EleInvoiceListHelper
{
    /// <summary>
    /// 批量智能编码账号登录窗体；登录成功后把登录状态、账号和剩余次数写入ProcOneBuyerInvoListFrm
    /// </summary>
    public class AutoGetTaxCodeForm : Form
    {
        private readonly TextBox userNameTb;
        private readonly TextBox pswTb;

        public AutoGetTaxCodeForm()
        {
            Text = "批量智能编码账号登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 150);
            Font = new Font("微软雅黑", 9F);

            Controls.Add(new Label { Text = "账号：", Location = new Point(20, 24), AutoSize = true });
            // Prefilled with the last stored user name, so a repeat login only needs the password.
            userNameTb = new TextBox { Name = "userNameTb", Location = new Point(80, 20), Width = 210, Text = ProcOneBuyerInvoListFrm.BatchQyCodeUserName };
            Controls.Add(userNameTb);
            Controls.Add(new Label { Text = "密码：", Location = new Point(20, 64), AutoSize = true });
            pswTb = new TextBox { Name = "pswTb", Location = new Point(80, 60), Width = 210, UseSystemPasswordChar = true };
            Controls.Add(pswTb);
            Button loginBtn = new Button { Text = "登 录", Location = new Point(80, 100), Size = new Size(90, 30) };
            loginBtn.Click += LoginBtn_Click;
            Controls.Add(loginBtn);
            Button cancelBtn = new Button { Text = "取 消", Location = new Point(200, 100), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(cancelBtn);
            // Enter runs the login handler; Esc presses the cancel button, whose DialogResult
            // closes the form without a login.
            AcceptButton = loginBtn;
            CancelButton = cancelBtn;
        }

        private void LoginBtn_Click(object sender, EventArgs e)
        {
            // Whitespace-only entries count as empty; the trimmed values are both what is sent and
            // what is stored afterwards.
            if (userNameTb.Text.Trim() == "" || pswTb.Text.Trim() == "")
            {
                MessageBoxEx.Show(this, "请输入账号和密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ushort remainCnt;
            bool fLogin;
            try
            {
                // fDcVerNotChk is sent as "Y" when ProcOneBuyerInvoListFrm.fExistAuthMsg is set
                // and "N" otherwise; the stored keyid goes along as keyId.
                fLogin = BatchQryCodeLogin(userNameTb.Text.Trim(), pswTb.Text.Trim(), ProcOneBuyerInvoListFrm.fExistAuthMsg ? "Y" : "N", ProcOneBuyerInvoListFrm.keyid, out remainCnt);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "登录智能编码账号出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!fLogin)
            {
                MessageBoxEx.Show(this, "账号或密码错误，登录失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The shared fields are written only after a successful login, so a failed attempt
            // keeps whatever state an earlier login left.
            ProcOneBuyerInvoListFrm.fBatchQyCodeLoginState = true;
            ProcOneBuyerInvoListFrm.BatchQyCodeUserName = userNameTb.Text.Trim();
            ProcOneBuyerInvoListFrm.BatchQyCodePsw = pswTb.Text.Trim();
            ProcOneBuyerInvoListFrm.RemainBatchQyCodeCnt = remainCnt;
            MessageBoxEx.Show(this, "登录成功！\r\n剩余智能编码次数：" + remainCnt, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 登录批量智能编码服务，成功时返回剩余智能编码次数
        /// </summary>
        public static bool BatchQryCodeLogin(string userName, string psw, string fDcVerNotChk, string keyId, out ushort remainCnt)
        {
            // The four parameters go out as form fields; the reply is read as a JSON object
            // carrying retcode and addmsg.
            JObject res = GetCodeFromServ.Post("BatchQryCodeLogin.php", new Dictionary<string, string>
            {
                { "user", userName },
                { "psw", psw },
                { "fDcVerNotChk", fDcVerNotChk },
                { "keyId", keyId }
            });
            // A non-numeric or out-of-range addmsg (above 65535) leaves remainCnt at 0 without
            // failing the login.
            ushort.TryParse(res["addmsg"].ToString(), out remainCnt);
            // Only a retcode whose text is exactly "0" counts as success.
            return res["retcode"].ToString() == "0";
        }
    }
}
