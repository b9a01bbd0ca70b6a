/*
 * Stores entries as files in one directory. Each entry id is a file name under the root, and each
 * subsector is a subdirectory wrapped in its own DiskStorage. Every operation combines the id with
 * the root path, so instances share no state beyond the file system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElbeRix.Framework.Storage;
using System.IO;

namespace ElbeRix.Flow.Client.CE2.Services
{
	internal class DiskStorage : IPersistentStorage
	{
        private readonly string _root;

        public DiskStorage(string root)
        {
            _root = root;
            // Creating the root here lets later file calls assume it exists; each subsector gets
            // the same when it is opened.
            if (!Directory.Exists(root)) Directory.CreateDirectory(root);
        }

        #region IPersistentStorage Members

        public IEnumerable<string> Entries
        {
            get
            {
                return from f in Directory.GetFiles(_root) select Path.GetFileName(f);
            }
        }

        public IEnumerable<string> SubsectorsIds
        {
            get
            {
                return from f in Directory.GetDirectories(_root) select Path.GetFileName(f);
            }
        }

        public bool CanGetDiskPaths
        {
            get { return true; }
        }

        public bool ContainsEntry(string id)
        {
            return File.Exists(Path.Combine(_root, id));
        }

        /// <summary>
        /// Empties the root and removes subdirectories recursively, but keeps the root directory
        /// itself.
        /// </summary>
        public void DeleteAll()
        {
            foreach (var file in Directory.GetFiles(_root))
            {
                File.Delete(file);
            }
            foreach (var dir in Directory.GetDirectories(_root))
            {
                Directory.Delete(dir, true);
            }
        }

        public void DeleteEntry(string id)
        {
            var file = Path.Combine(_root, id);
            // Deleting a missing entry is silently ignored, and the same holds for subsectors.
            if (File.Exists(file)) File.Delete(file);
        }

        public void DeleteSubsector(string id)
        {
            string dir = Path.Combine(_root, id);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the path without touching the disk; createDirectory is not used.
        /// </summary>
        public string GetDiskPath(string id, bool createDirectory)
        {
            return Path.Combine(_root, id);
        }

        public Stream ReadEntry(string id)
        {
            // The caller owns the returned stream and must dispose it.
            return File.OpenRead(Path.Combine(_root, id));
        }

        public void RenameEntry(string id, string newId)
        {
            // File.Move throws if newId already exists or if id is missing.
            File.Move(Path.Combine(_root, id), Path.Combine(_root, newId));
        }

        public IPersistentStorage Subsector(string id)
        {
            return new DiskStorage(Path.Combine(_root, id));
        }

        public void WriteEntry(string id, Action<Stream> writer)
        {
            // File.Create overwrites any existing entry; the stream is closed once the writer
            // returns or throws.
            using (var stream = File.Create(Path.Combine(_root, id)))
            {
                writer(stream);
            }
        }

        public void DeleteEntryFile(string path)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
