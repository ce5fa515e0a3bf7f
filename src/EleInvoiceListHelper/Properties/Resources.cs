/*
 * Supplies a single bitmap property, created on first access as a plain 64×64 white image and
 * returned as the same instance on every later call.
 */
using System.Drawing;

namespace EleInvoiceListHelper.Properties
{
    /// <summary>
    /// 程序资源（图片缺失，使用空白占位图）
    /// </summary>
    internal static class Resources
    {
        private static Bitmap qqChat;

        internal static Bitmap QQ_chat
        {
            get
            {
                if (qqChat == null)
                {
                    qqChat = new Bitmap(64, 64);
                    using (Graphics g = Graphics.FromImage(qqChat)) { g.Clear(Color.White); }
                }
                return qqChat;
            }
        }
    }
}
