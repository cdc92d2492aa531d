/*
 * Manages a per-session temporary directory, named by a new GUID, under the user's
 * application-data path. Inside it each project gets its own GUID-named subdirectory with images
 * and external-component folders. Init must run before NewProjectDirectory or RootPath give usable
 * paths, and Free removes the whole tree.
 */
using System;
using System.IO;

namespace ObdeNia
{
    /// <summary>
    /// Creates temp file system for project
    /// 
    /// Do not forget to call Free method
    /// </summary>
    public class TempFileSystem
    {
        private static string _rootFileSystem;
        private static string _lastProjectDir;
        /// <summary>
        /// Creates new temp file system
        /// </summary>
        public static void Init()
        {
            // Glob.TempPath already ends with a separator, so plain concatenation gives a valid
            // path.
            _rootFileSystem = Glob.TempPath + Guid.NewGuid();
            Directory.CreateDirectory(_rootFileSystem);
        }

        public static string NewProjectDirectory()
        {
            string dir = Path.Combine(_rootFileSystem, Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(Path.Combine(dir, Glob.ProjectImageDir));
            Directory.CreateDirectory(Path.Combine(dir, Glob.ProjectExternalComponentsDir));
            _lastProjectDir = dir;
            
            return dir;
        }

        public static void FreeProjectDirectory(string dir)
        {
            // Deletes recursively but leaves LastProjectDirectory pointing at the removed path.
            Directory.Delete(dir, true);
        }

        public static void Free()
        {
            Directory.Delete(_rootFileSystem, true);
            _rootFileSystem = null;
        }

        /// <summary>
        /// Gets Root directory
        /// </summary>
        public static string Root
        {
            get
            {
                return _rootFileSystem;
            }
        }

        public static string RootPath
        {
            get
            {
                // After Free this returns just the separator character, because the root is null.
                return _rootFileSystem + Path.DirectorySeparatorChar;
            }
        }

        public static string LastProjectDirectory
        {
            get
            {
                return _lastProjectDir;
            }
        }
    }
}
