using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using HttpWebRequestHelper;

namespace Update
{
    /// <summary>
    /// 软件更新检查：向更新服务器查询最新版本号，与正在运行的程序版本比较
    /// </summary>
    public class SoftUpdate
    {
        private const string VerUrl = "http://www.auth-server.example/PcSoft/GetNewVersion.php";

        public SoftUpdate(string exePath, string productName)
        {
            LoadFile = exePath;
            string respHtml;
            MyHttpWebRequest.SendRequest(VerUrl, MyHttpWebRequest.EnumReqMethod.POST, new Dictionary<string, string> { { "product", productName } },
                new CookieContainer(), "application/x-www-form-urlencoded; charset=utf-8", out respHtml);
            NewVerson = respHtml.Trim();
            IsUpdate = new Version(NewVerson) > AssemblyName.GetAssemblyName(exePath).Version;
        }

        /// <summary>
        /// 服务器上的版本比当前版本新
        /// </summary>
        public bool IsUpdate { get; private set; }

        /// <summary>
        /// 当前程序文件
        /// </summary>
        public string LoadFile { get; private set; }

        /// <summary>
        /// 服务器上的最新版本号
        /// </summary>
        public string NewVerson { get; private set; }
    }
}
