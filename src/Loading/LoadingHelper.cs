using System;
using System.Drawing;
using System.Windows.Forms;

namespace Loading
{
    /// <summary>
    /// 执行耗时操作时显示“请稍等”窗口；操作在界面线程执行，结束后才返回，操作中的异常抛给调用者
    /// </summary>
    public static class LoadingHelper
    {
        public static void ShowLoading(string message, Action<object> work, object state)
        {
            ShowLoading(message, null, work, state);
        }

        public static void ShowLoading(string message, Form owner, Action<object> work, object state)
        {
            Form uiForm = owner ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (uiForm != null && uiForm.InvokeRequired)
            {
                uiForm.Invoke(new Action(() => ShowLoading(message, owner, work, state)));
                return;
            }
            using (Form frm = new Form())
            {
                frm.FormBorderStyle = FormBorderStyle.FixedSingle;
                frm.ControlBox = false;
                frm.ShowInTaskbar = false;
                frm.ClientSize = new Size(260, 90);
                frm.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 10F) });
                if (uiForm != null && uiForm.Visible)
                {
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Location = new Point(uiForm.Left + (uiForm.Width - frm.Width) / 2, uiForm.Top + (uiForm.Height - frm.Height) / 2);
                    frm.Show(uiForm);
                }
                else
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                frm.Refresh();
                try
                {
                    work(state);
                }
                finally
                {
                    frm.Close();
                }
            }
        }
    }
}
