/*
 * Holds the form's shared settings and flags. These cover file locations under the application's
 * base directory, registry and backup paths, the default column headers and spreadsheet column
 * letters for generated invoice lists, import-check flags, paging counters, and small enums and
 * structs. Nearly every field is static, so all instances of the form and other classes read and
 * write one shared copy; Program reads RegPath and ErrLogFile from here. Values built by
 * concatenation are fixed once, when the type initializes.
 */
using System;
using System.Windows.Forms;
using EleInvoiceListHelper;
using System.Xml.Serialization;
using Newtonsoft.Json;
using SQLiteUtil;
using Utility;
using System.Net.NetworkInformation;
using System.Management;



namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region 首次设置公共变量

        public static string DevicePath = string.Empty;
        public static string keyid = string.Empty;

        #endregion

        #region 默认生成Excel数据表头名称
        /// <summary>
        /// The trailing comments give each name's index, 0 to 12. Inserting or reordering entries
        /// shifts which index every later name has.
        /// </summary>
        public static string[] InvoListDefHeaderNameArr = new string[]
        {
            "项目名称",     //0,
            "规格型号",     //1,
            "计量单位",     //2,
            "数量",         //3,
            "单价",         //4,
            "金额",         //5,
            "税率",         //6,
            "税收分类编码",  //7
            "企业商品编码",  //8
            "是否享受优惠政策", //9
            "零税率类型",  //10
            "优惠政策类型", //11
            "扣除额",       //12
        };


        /// <summary>
        /// There are twenty-six letters, A to Z, so an index from 0 to 25 maps to one spreadsheet
        /// column letter. There is no entry past Z, so index 26 or higher is out of range.
        /// </summary>
        public static string[] UserDefExcelHeadCol =
                         {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        #endregion


        /// <summary>
        /// Every member is a static field, so a SoftType value carries no data of its own and the
        /// strings are read through the type name.
        /// </summary>
        public struct SoftType
        {
            public static string FybAllSoftUsb = "FYB888";
            public static string CommInvoExcel2XmlUsb = "CIE2XUSB1001";
            public static string CommInvoExcel2XmlCpu = "ETCCPU1001";

            public static string InvoExcel2XmlUsb = "E2XUSB1002";
            public static string InvoExcel2XmlCpu = "ETCCPU1002";

            public static string EtcUsb = "ETCUSB1006";
            public static string EtcCpu = "ETCCPU1006";

            public static string CommEleInvoStandAloneUsb = "EIUSB1008";
            public static string CommEleInvoStandAloneCpu = "EICPU1008";
            public static string CommEleInvoNetWorkUsb = "EIUSB1009";
            public static string CommEleInvoNetWorkCpu = "EICPU1009";
            public static string CommEleInvoServUsb = "EIUSB1010";
            public static string CommEleInvoServCpu = "EICPU1010";
            public static string PrivonorAllSoftUsb = "PRIVONOR888";
        }

        //联网版配置文件路径&名称
        public static bool fLiteModeExcelFile = false;
        public static string DbPsw = "DB_PASSWORD_PLACEHOLDER";
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory;
        public static string SoftCfgXmlName = "SoftCfg.conf";
        /// <summary>
        /// This is built from the base directory directly rather than from AppPath, but both hold
        /// the same value. The base directory ends with a separator, so plain concatenation gives a
        /// full path.
        /// </summary>
        public static string SoftCfgXmlFullName = AppDomain.CurrentDomain.BaseDirectory + SoftCfgXmlName;
        public static string RegPath = @"Software\Microsoft\MsConfig\System\CurrentControlSet\Var\Cie2xOvBak";
        public static string AuthFileBakPath = @"C:\Users\Public\Documents\Microsoft\MsCfg\CurrentControlSet\ado\";
        /// <summary>
        /// AuthFileBakPath ends with a backslash, so appending the file name yields one full path.
        /// </summary>
        public static string AuthInfoBakFile = AuthFileBakPath + "Faib.dll";

        #region 公告读取变量
        internal static int NoticeTipsFlashDly = 0;
        public static string NoticeFilePath = AppDomain.CurrentDomain.BaseDirectory + "notice.xml";
        public static string ErrLogFile = AppDomain.CurrentDomain.BaseDirectory + "log.txt";
        #endregion

        #region 导入设置变量
        /// <summary>
        /// 授权标识类型
        /// </summary>
        public enum KEY_TYPE
        {
            /// <summary>
            /// Zero is the default for an uninitialized KEY_TYPE value. USB_KEY takes 2 implicitly,
            /// as the member after PC_HW.
            /// </summary>
            UNKOWN = 0,
            /// <summary>
            /// 电脑硬件标识
            /// </summary>
            PC_HW = 1,
            /// <summary>
            /// 加密狗标识
            /// </summary>
            USB_KEY
        }

        //为了兼容老版本手动输入区域
        internal struct ImpSpYhzcLsllxStruct
        {
            /// <summary>
            /// These fields are static, so the struct holds a single shared set of values rather
            /// than one per instance.
            /// </summary>
            public static string sfxsyhzc = "";
            public static string yhzclx = "";
            public static string lslbs = "";
        }

        /// <summary>
        /// Because these flags are static, they keep their values from one import to the next until
        /// code resets them.
        /// </summary>
        public static bool fNeedCheckAgin = false;              //需要检测导入的数据
        public static bool fGetProdCodeFail = false;            //获取商品税收分类编码失败
        public static bool fGetSlvFail = false;                 //获取商品税率失败
        public static bool fGoodsCntMultPriceNeqAmnt = false;    //商品开票数量*开票单价≠开票金额  
        public static bool fImportingXls = false;               // 正在导入Excel数据（true） 否则(false)
        #endregion

        public static bool fBatchQyCodeEn = false;
        public static bool fBatchQyCodeLoginState = false;
        public static string BatchQyCodeUserName = "";
        public static string BatchQyCodePsw = "";
        /// <summary>
        /// As a ushort, this count is limited to the range 0 to 65535.
        /// </summary>
        public static ushort RemainBatchQyCodeCnt = 0;

        internal enum EnumInvoOutMode
        {
            SEL_EXCEL_SEQ = 0,
            SEL_INVO_LIMIT = 1
        }

        #region 导入发票清单列项检测


        // 商品清单检查结果
        internal struct ProdListChkResStruct
        {
            /// <summary>
            /// Unlike the other structs here, these are instance fields. Each ProdListChkResStruct
            /// value therefore carries its own set of results, and a default value starts with
            /// every flag false.
            /// </summary>
            public bool fCurRowProdNameErr;            //当前行的商品名称错误标记(方便全行变色显示)
            public bool fCurRowProdTypeErr;            //当前行的商品商品类型错误
            public bool fCurRowPriceErr;               //当前行的商品单价错误 
            public bool fCurRowCntErr;                 //当前行的商品数量错误
            public bool fCurRowAmntErr;                //当前行的商品金额错误
            public bool fCurRowTaxRateErr;             //当前行的商品税率错误
            public bool fCurRowProdTaxCodeErr;         //当前行的商品分类编码错误


            public bool fGetProdCodeFail;                   //获取商品税收分类编码失败
            public bool fCurRowAmntOvInvoLimit;             //当前行发票金额超限
            public bool fProdCodeIsUpperLevelClass;         //商品编码为上级类型
            public bool fProdCodeIsOilTaxCode;              //油品编码标记
            public bool fProdAmntDotCntMore2Bit;            //商品小数点位数超过2位
            public bool fSplitAmntLastRowAmntExsitDiff;     //拆分后最后一行的金额存在差异                                           
        }

        // 检查票清单存储查找商品分类编码的对象
        internal enum QryProdClassCodeObjEnum
        {
            NULL,
            TAX_CLASS_NAME_TB,
            PROD_TAX_INFO_DGV
        }

        #endregion


        #region 分页参数
        internal class RecQryPara
        {
            /// <summary>
            /// These are static, so there is one paging state for the whole process rather than one
            /// per grid. DispRecCntPerPage starts at 10.
            /// </summary>
            public static int TotalRecCnt = 0;
            public static int TotalRecPages = 0;
            public static int CurDispPage = 0;
            public static int DispRecCntPerPage = 10;
        }
        #endregion
    }
}
