using System.Collections.Generic;
using System.Windows.Forms;

namespace EleInvoicePrint
{
    public partial class ProcMultiBuyerInvoListFrm : Form
    {
        /// <summary>
        /// 多购方Excel导入的临时发票数据表（TmpInvoData）字段：字段名 - 字段类型
        /// </summary>
        public static Dictionary<string, string> TmpInvoDatHeaderDic = new Dictionary<string, string>
        {
            { "djh", "varchar(100)" },      //单据号
            { "gfmc", "varchar(300)" },     //购方名称
            { "gfsh", "varchar(100)" },     //购方税号
            { "gfdzdh", "varchar(400)" },   //购方地址电话
            { "gfyhzh", "varchar(400)" },   //购方开户行及账号
            { "spmc", "varchar(300)" },     //商品名称
            { "ggxh", "varchar(280)" },     //规格型号
            { "jldw", "varchar(50)" },      //计量单位
            { "sl", "varchar(50)" },        //数量
            { "dj", "varchar(50)" },        //单价
            { "je", "varchar(50)" },        //金额
            { "slv", "varchar(50)" },       //税率
            { "ssbm", "varchar(50)" },      //税收分类编码
            { "bz", "varchar(400)" },       //备注
        };
    }
}
