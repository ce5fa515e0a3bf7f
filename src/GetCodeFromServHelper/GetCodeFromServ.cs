using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GetCodeFromServHelper
{
    /// <summary>
    /// 批量智能赋码服务的客户端：按商品名称获取税收分类编码（结果与请求的名称顺序一致）
    /// </summary>
    public class GetCodeFromServ
    {
        /// <summary>
        /// res: retcode（"0"成功，"5"失败不可继续）、retmsg（[{u_code, u_short_name}]或失败原因）、addmsg（剩余次数）
        /// </summary>
        public bool GetGoodsCode(List<string> goodsNames, string userName, string psw, out JObject res)
        {
            res = Post("GetGoodsCode.php", new Dictionary<string, string>
            {
                { "user", userName },
                { "psw", psw },
                { "names", JsonConvert.SerializeObject(goodsNames) }
            });
            return res["retcode"].ToString() == "0";
        }

        internal static JObject Post(string page, Dictionary<string, string> form)
        {
            return JObject.Parse(EleInvoicePrint.ProcOneBuyerInvoListFrm.PostToServ(page, form));
        }
    }
}
