/*
 * Abstractions over watching files and reading versions: a factory creates a watcher for a folder
 * and a filter, the watcher raises Changed and Disposed events while EnableRaisingEvents allows,
 * and a reader parses a file into an AppVersion.
 */
using System;
using System.IO;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    public interface IFileSystemWatcherFactory
    {
        IFileSystemWatcher Create(string folder, string filter);
    }

    /// <summary>
    /// Extends IDisposable, so whoever gets a watcher from the factory must dispose of it.
    /// </summary>
    public interface IFileSystemWatcher : IDisposable
    {
        bool EnableRaisingEvents { get; set; }
        event FileSystemEventHandler Changed;
        event EventHandler Disposed;
    }

    public interface IVersionFileReader
    {
        AppVersion Read(string filename);
    }
}
