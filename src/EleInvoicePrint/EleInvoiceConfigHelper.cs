/*
 * Appends a message to ErrLogFile through ProcOneBuyerInvoListFrm.AppendNewData2TxtFile; this
 * wrapper adds no timestamp.
 */
namespace EleInvoicePrint
{
    /// <summary>
    /// 软件配置相关的公共方法
    /// </summary>
    public static class EleInvoiceConfigHelper
    {
        /// <summary>
        /// 记录错误日志（log.txt）
        /// </summary>
        public static void ErrLog(string msg)
        {
            ProcOneBuyerInvoListFrm.AppendNewData2TxtFile(ProcOneBuyerInvoListFrm.ErrLogFile, msg);
        }
    }
}
