/*
 * Wraps a FileSystemWatcher that reports file events under a directory tree to delegates supplied
 * by the caller. The five-argument constructor configures the watcher and attaches the delegates.
 * Start turns event raising on, and Stop turns it off, disposes the watcher and clears the field.
 * The watcher is only created in that constructor, so Start, Stop and EnableRaisingEventsFlag need
 * an instance built that way and not yet stopped. Handlers run on the watcher's own worker
 * threads, not on the caller's thread.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace EleInvoiceListHelper
{
    public class FileListenerServer
    {
        public delegate void FileChangedHanlderCallback();

        private FileSystemWatcher _watcher;
        private bool fEnableRaisingEventsFlag;
        // 文件创建
        public delegate void FileWatcher_Created(Object sender, FileSystemEventArgs e);
        // 文件修改
        public delegate void FileWatcher_Changed(Object sender, FileSystemEventArgs e);
        // 文件删除
        public delegate void FileWatcher_Deleted(Object sender, FileSystemEventArgs e);
        // 文件重命名
        public delegate void FileWatcher_Renamed(Object sender, RenamedEventArgs e);

        /// <summary>
        /// Leaves _watcher null. Start, Stop and EnableRaisingEventsFlag would then dereference a
        /// null field.
        /// </summary>
        public FileListenerServer()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="path"></param>
        /// <param name="FileCreated"></param>
        /// <param name="FileChanged">不需要使用 - 传入null</param>
        /// <param name="FileDeleted">不需要使用 - 传入null</param>
        /// <param name="FileRenamed">不需要使用 - 传入null</param>
        public FileListenerServer(string path, FileWatcher_Created FileCreated,
                    FileWatcher_Changed FileChanged, FileWatcher_Deleted FileDeleted, FileWatcher_Renamed FileRenamed)
        {
            
            // Any failure here, such as a path that does not exist or a null FileCreated, is only
            // written to the console. The object is still built, with the watcher partly
            // configured.
            try
            {
                _watcher = new FileSystemWatcher();
                _watcher.Path = path;
                // LastWrite is not included, so Changed fires for size changes but not for writes
                // that leave the size unchanged.
                _watcher.NotifyFilter = NotifyFilters.FileName |
                                        NotifyFilters.DirectoryName |
                                        NotifyFilters.Size;
                _watcher.IncludeSubdirectories = true; //是否监视子目录
                // Unlike the other three delegates, this one is required. A null value throws
                // here, and the catch below reports it.
                _watcher.Created += new FileSystemEventHandler(FileCreated.Invoke);
                if (FileChanged != null)
                {
                    _watcher.Changed += new FileSystemEventHandler(FileChanged.Invoke);
                }
                if (FileDeleted != null)
                {
                    _watcher.Deleted += new FileSystemEventHandler(FileDeleted.Invoke);
                }
                if (FileRenamed != null)
                {
                    _watcher.Renamed += new RenamedEventHandler(FileRenamed.Invoke);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + ex.Message);
            }
        }

        public bool EnableRaisingEventsFlag
        {
            get
            {
                return this._watcher.EnableRaisingEvents;
            }
        }

        public void Start()
        {
            this._watcher.EnableRaisingEvents = true;
            Console.WriteLine("文件监控已经启动...");
        }

        public void Stop()
        {
            this._watcher.EnableRaisingEvents = false;
            // After disposal the field is null, so calling Start again fails. A new instance is
            // needed to resume watching.
            this._watcher.Dispose();
            this._watcher = null;
        }

    }  
}
