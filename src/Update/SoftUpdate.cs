using System;
using System.Collections.Generic;
using System.Reflection;

namespace Update
{
    /// <summary>
    /// 软件更新检查：向更新服务器查询最新版本号，与正在运行的程序版本比较
    /// </summary>
    public class SoftUpdate
    {
        public SoftUpdate(string exePath, string productName)
        {
            LoadFile = exePath;
            NewVerson = EleInvoicePrint.ProcOneBuyerInvoListFrm.PostToServ("GetNewVersion.php", new Dictionary<string, string> { { "product", productName } }).Trim();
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
