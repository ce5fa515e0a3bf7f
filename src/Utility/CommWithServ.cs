/*
 * Checks and updates this software's key authorization through a remote HTTP service. Both methods
 * post form-encoded fields (softVer, keyId, usbKeyNo, forbIp) through MyHttpWebRequest.SendRequest
 * with a fresh cookie container, print the raw response to the console and read the response as
 * plain text. ChkAuthInfo also reports through fHasDel when the response's second field is Y,
 * which its code treats as a requested deletion. UpdateServAuthInfo sends the same fields plus
 * DelAuthInfoOk=Y.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HttpWebRequestHelper;

namespace Utility
{
    class CommWithServ
    {
        /// <summary>
        /// 检查软件加密狗机器锁授权   chk_soft_auth
        /// </summary>
        /// <returns></returns>
        public static bool ChkAuthInfo(string SoftVer, string Id, string UsbKeyNo, string forbIp, out bool fHasDel)
        {
            // fHasDel is cleared first, so it stays false on every path except a response whose
            // second field is "Y".
            fHasDel = false;
            System.Net.CookieContainer cookie = new System.Net.CookieContainer();
            Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            dict.Add("softVer", SoftVer);
            dict.Add("keyId", Id);
            dict.Add("usbKeyNo", UsbKeyNo);
            dict.Add("forbIp", forbIp);                   

            try
            { 
               //请求地址
                string url = "http://www.auth-server.example/PcSoft/ChkAuthInfo.php";                
                string respHTML = "";
                string sContentType = "application/x-www-form-urlencoded; charset=utf-8";
                    //提交请求
                MyHttpWebRequest.SendRequest(url, MyHttpWebRequest.EnumReqMethod.POST, dict, cookie, sContentType, out respHTML);

                    Console.WriteLine(respHTML);

                // The trimmed response is split on commas. Two or more fields are decided by the
                // second field, while a single field must equal "true".
                string[] resps = respHTML.Trim().Split(',');
                if (resps.Length > 1)
                {
                   
                    // A response like "x,Y" (any case, spaces ignored) sets fHasDel and returns
                    // false. Any other second field, such as "x,N", returns true whatever the
                    // first field holds.
                    if (resps[1].Trim().ToUpper() == "Y")
                    {
                        fHasDel = true; //此时表示请求了删除，但没有ok 还是返回false
                        return false;
                    }
                    else
                    {
                        fHasDel = false;
                        return true;
                    }
                }
                else
                {

                    // With no comma, only "true" authorizes, ignoring case and surrounding
                    // whitespace. Any other text, an empty response included, gives false.
                    if (respHTML.Trim().ToLower() == "true")
                    {
                        return true;
                    }
                    else
                        return false;                      
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 向远程数据库更新授权信息
        /// </summary>
        /// <param name="SoftVer"></param>
        /// <param name="Id"></param>
        /// <param name="UsbKeyNo"></param>
        /// <returns></returns>
        public static bool UpdateServAuthInfo(string SoftVer, string Id, string UsbKeyNo, string forbIp)
        {
            System.Net.CookieContainer cookie = new System.Net.CookieContainer();
            Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            dict.Add("softVer", SoftVer);
            dict.Add("keyId", Id);
            dict.Add("usbKeyNo", UsbKeyNo);
            // DelAuthInfoOk=Y is the one field that sets this request apart from the ChkAuthInfo
            // request.
            dict.Add("DelAuthInfoOk", "Y");         
            dict.Add("forbIp", forbIp);

            try
            {
                //请求地址
                string url = "http://www.auth-server.example/PcSoft/UpdateChkAuthInfo.php";
                string respHTML = "";
                string sContentType = "application/x-www-form-urlencoded; charset=utf-8";
                //提交请求
                MyHttpWebRequest.SendRequest(url, MyHttpWebRequest.EnumReqMethod.POST, dict, cookie, sContentType, out respHTML);

                Console.WriteLine(respHTML);

                // Success requires the response to be exactly "true", ignoring case and
                // surrounding whitespace; any other text gives false.
                if (respHTML.Trim().ToLower() == "true")
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
      
        
    }
}
