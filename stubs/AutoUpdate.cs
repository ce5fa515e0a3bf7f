// Stand-in for AutoUpdate.exe, the separate updater program (a host program that can't be had here).
// The program starts it with its product name and the new version; this stand-in only records that
// call in AutoUpdate.log beside itself and ends, as the real updater would after replacing the files.
using System;
using System.IO;

class AutoUpdate
{
    static void Main(string[] args)
    {
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdate.log");
        File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " update " + string.Join(" ", args) + Environment.NewLine);
    }
}
