/*
 * RegistDLL stores a file pattern and hooks AppDomain.AssemblyResolve; when the runtime cannot
 * find an assembly, the handler scans the program directory for files matching the pattern and
 * loads the first one whose simple name matches.
 */
using System;
using System.IO;
using System.Reflection;

namespace EleInvoicePrint
{
    /// <summary>
    /// 加载程序目录下的依赖程序集：找不到程序集时，在与程序同目录且符合文件名模式的文件中查找同名程序集
    /// </summary>
    public static class LoadResoureDll
    {
        private static string dllPattern = "*.dll";

        public static void RegistDLL(string pattern)
        {
            dllPattern = pattern;
            // Removing before adding keeps a single subscription when RegistDLL is called again;
            // the newest pattern replaces the earlier one.
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, dllPattern))
            {
                try
                {
                    // Only the simple name is compared, not version or culture; files that are not
                    // assemblies raise BadImageFormatException and are skipped, and returning null
                    // lets resolution fail as usual.
                    if (AssemblyName.GetAssemblyName(file).Name == name)
                    {
                        return Assembly.LoadFrom(file);
                    }
                }
                catch (BadImageFormatException)
                {
                }
            }
            return null;
        }
    }
}
