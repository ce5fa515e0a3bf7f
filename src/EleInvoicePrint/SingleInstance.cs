using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace EleInvoicePrint
{
    /// <summary>
    /// 单实例检查：Mono下命名Mutex只在本进程内有效，因此在Unix上另外对锁文件加独占flock（进程结束时自动释放）。
    /// 重启时新进程会在旧进程退出前启动，所以锁被占用时等待几秒再判断。
    /// </summary>
    internal static class SingleInstance
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags, int mode);

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int fd, int operation);

        private const int O_RDWR = 2;
        private const int O_CREAT = 0x40;
        private const int LOCK_EX = 2;
        private const int LOCK_NB = 4;

        public static bool IsFirst(string name)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return true;
            }
            int fd = open(Path.Combine(Path.GetTempPath(), name + ".lock"), O_RDWR | O_CREAT, 438);
            if (fd < 0)
            {
                return true;
            }
            for (int i = 0; i < 15; i++)
            {
                if (flock(fd, LOCK_EX | LOCK_NB) == 0)
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return false;
        }
    }
}
