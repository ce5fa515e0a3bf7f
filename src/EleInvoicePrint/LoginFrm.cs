/*
 * Authorization dialog. Pressing login derives a machine key, asks CommWithServ.ChkAuthInfo with
 * the assembly version, that key and ProcOneBuyerInvoListFrm.keyid, and on success stores the
 * typed account and key in Program and closes with Yes for the single-buyer edition or No for the
 * multi-buyer one. A refusal or any exception stores the reason in Program.ErrMsgChkLoginStat,
 * shows it together with the machine key and closes with Cancel.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Utility;

namespace EleInvoicePrint
{
    /// <summary>
    /// 登录（授权验证）窗体：向授权服务器验证本机授权。通过时记录登录信息，
    /// 选择单购方版返回Yes、多购方版返回No；未通过时提示原因并返回Cancel（程序退出）
    /// </summary>
    public class LoginFrm : Form
    {
        private readonly TextBox userEmailTb;
        private readonly RadioButton oneBuyerRb;

        public LoginFrm()
        {
            Text = "用户登录";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(340, 170);
            Font = new Font("微软雅黑", 9F);

            Controls.Add(new Label { Text = "账号：", Location = new Point(20, 24), AutoSize = true });
            userEmailTb = new TextBox { Name = "userEmailTb", Location = new Point(80, 20), Width = 230 };
            Controls.Add(userEmailTb);
            oneBuyerRb = new RadioButton { Text = "单购方版", Location = new Point(80, 58), AutoSize = true, Checked = true };
            Controls.Add(oneBuyerRb);
            // The second radio button is not kept in a field; the edition is read only from
            // oneBuyerRb.Checked.
            Controls.Add(new RadioButton { Text = "多购方版", Location = new Point(190, 58), AutoSize = true });
            Button loginBtn = new Button { Text = "登 录", Location = new Point(80, 110), Size = new Size(100, 32) };
            loginBtn.Click += LoginBtn_Click;
            Controls.Add(loginBtn);
            Button exitBtn = new Button { Text = "退 出", Location = new Point(210, 110), Size = new Size(100, 32), DialogResult = DialogResult.Cancel };
            Controls.Add(exitBtn);
            AcceptButton = loginBtn;
            CancelButton = exitBtn;
        }

        /// <summary>
        /// 本机标识：计算机名的MD5前16位
        /// </summary>
        private static string PcKeyId()
        {
            using (MD5 md5 = MD5.Create())
            {
                // The machine name is upper-cased before hashing so its letter case does not
                // change the key; BitConverter gives 32 upper-case hex digits once the dashes are
                // removed, and the first 16 form the key.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpper()));
                return BitConverter.ToString(hash).Replace("-", "").Substring(0, 16);
            }
        }

        private void LoginBtn_Click(object sender, EventArgs e)
        {
            string keyId = PcKeyId();
            string errMsg;
            bool fHasDel;
            try
            {
                // The typed account is not sent; it is stored only after the check passes. fHasDel
                // distinguishes a revoked authorization from one never granted.
                if (CommWithServ.ChkAuthInfo(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), keyId, ProcOneBuyerInvoListFrm.keyid, "", out fHasDel))
                {
                    Program.CurLoginUserEmail = userEmailTb.Text.Trim();
                    Program.CurPcKeyId = keyId;
                    Program.ErrMsgChkLoginStat = "";
                    DialogResult = oneBuyerRb.Checked ? DialogResult.Yes : DialogResult.No;
                    Close();
                    return;
                }
                errMsg = fHasDel ? "本机授权已注销！" : "本机未获得软件授权！";
            }
            catch (Exception ex)
            {
                errMsg = "无法连接授权服务器！\r\n" + ex.Message;
            }
            // Stored before the message box so callers can read the reason after the dialog
            // returns Cancel.
            Program.ErrMsgChkLoginStat = errMsg;
            MessageBox.Show(errMsg + "\r\n授权验证未通过，软件将退出！\r\n本机标识：" + keyId, "授权验证", MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
