using System;
using System.Drawing;
using System.Windows.Forms;

namespace MessageBoxExHelper
{
    /// <summary>
    /// 居中于所有者窗体的消息框，可替换按钮文字（按顺序对应MessageBoxButtons的各按钮），
    /// 可在后台线程调用（自动切换到所有者窗体的界面线程显示）
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, params string[] buttonTexts)
        {
            Control ownerCtrl = owner as Control;
            if (ownerCtrl != null && ownerCtrl.InvokeRequired)
            {
                return (DialogResult)ownerCtrl.Invoke(new Func<DialogResult>(() => Show(owner, text, caption, buttons, icon, defaultButton, buttonTexts)));
            }
            using (MessageBoxExForm frm = new MessageBoxExForm(text, caption, buttons, icon, defaultButton, buttonTexts))
            {
                frm.StartPosition = ownerCtrl != null && ownerCtrl.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                return frm.ShowDialog(ownerCtrl != null && ownerCtrl.Visible ? owner : null);
            }
        }

        private class MessageBoxExForm : Form
        {
            private static readonly DialogResult[][] ButtonResults =
            {
                new[] { DialogResult.OK },                                          // OK
                new[] { DialogResult.OK, DialogResult.Cancel },                     // OKCancel
                new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }, // AbortRetryIgnore
                new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },   // YesNoCancel
                new[] { DialogResult.Yes, DialogResult.No },                        // YesNo
                new[] { DialogResult.Retry, DialogResult.Cancel },                  // RetryCancel
            };

            public MessageBoxExForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                MessageBoxDefaultButton defaultButton, string[] buttonTexts)
            {
                Text = caption;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                Font = new Font("微软雅黑", 9F);

                Icon sysIcon = icon == MessageBoxIcon.Error ? SystemIcons.Error
                    : icon == MessageBoxIcon.Warning ? SystemIcons.Warning
                    : icon == MessageBoxIcon.Question ? SystemIcons.Question
                    : icon == MessageBoxIcon.Information ? SystemIcons.Information : null;
                int textLeft = 16;
                if (sysIcon != null)
                {
                    Controls.Add(new PictureBox { Image = sysIcon.ToBitmap(), Location = new Point(16, 16), Size = new Size(32, 32) });
                    textLeft = 60;
                }
                Label msgLabel = new Label { Text = text, AutoSize = true, MaximumSize = new Size(460, 0), Location = new Point(textLeft, 20) };
                Controls.Add(msgLabel);
                Size textSize = msgLabel.GetPreferredSize(new Size(460, 0));

                DialogResult[] results = ButtonResults[(int)buttons];
                int buttonsWidth = results.Length * 96;
                int width = Math.Max(textLeft + textSize.Width + 24, buttonsWidth + 24);
                int top = Math.Max(20 + textSize.Height, 48) + 20;
                for (int i = 0; i < results.Length; i++)
                {
                    Button btn = new Button
                    {
                        Text = i < buttonTexts.Length ? buttonTexts[i] : DefaultText(results[i]),
                        DialogResult = results[i],
                        Size = new Size(86, 28),
                        Location = new Point(width - buttonsWidth + i * 96, top)
                    };
                    Controls.Add(btn);
                    if (i == (int)defaultButton / 0x100) { AcceptButton = btn; ActiveControl = btn; }
                    if (results[i] == DialogResult.Cancel || results.Length == 1) { CancelButton = btn; }
                }
                ControlBox = CancelButton != null;
                ClientSize = new Size(width, top + 44);
            }

            private static string DefaultText(DialogResult result)
            {
                switch (result)
                {
                    case DialogResult.OK: return "确定";
                    case DialogResult.Cancel: return "取消";
                    case DialogResult.Abort: return "中止";
                    case DialogResult.Retry: return "重试";
                    case DialogResult.Ignore: return "忽略";
                    case DialogResult.Yes: return "是";
                    default: return "否";
                }
            }
        }
    }
}
