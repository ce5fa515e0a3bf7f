using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace HttpWebRequestHelper
{
    /// <summary>
    /// HTTP请求：表单以UTF-8进行URL编码提交，返回响应正文
    /// </summary>
    public class MyHttpWebRequest
    {
        public enum EnumReqMethod
        {
            GET,
            POST
        }

        public static bool SendRequest(string url, EnumReqMethod method, Dictionary<string, string> dict, CookieContainer cookie, string contentType, out string respHtml)
        {
            StringBuilder formData = new StringBuilder();
            foreach (KeyValuePair<string, string> kvp in dict)
            {
                if (formData.Length > 0) { formData.Append("&"); }
                formData.Append(Uri.EscapeDataString(kvp.Key) + "=" + Uri.EscapeDataString(kvp.Value ?? ""));
            }

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method.ToString();
            req.CookieContainer = cookie;
            req.Timeout = 15000;
            if (method == EnumReqMethod.POST)
            {
                byte[] body = Encoding.UTF8.GetBytes(formData.ToString());
                req.ContentType = contentType;
                req.ContentLength = body.Length;
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(body, 0, body.Length);
                }
            }

            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                respHtml = sr.ReadToEnd();
                return resp.StatusCode == HttpStatusCode.OK;
            }
        }
    }
}
