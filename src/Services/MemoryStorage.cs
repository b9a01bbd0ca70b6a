/*
 * Keeps persistent storage in memory, as a tree that lasts as long as the object. Entries are byte
 * arrays keyed by id, and subsectors are nested MemoryStorage instances keyed by id. A write
 * captures whatever its writer callback puts into a fresh stream, and a read returns a new stream
 * over the stored bytes. Disk path operations are not supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ElbeRix.Framework;
using ElbeRix.Framework.Storage;

namespace ElbeRix.Flow.Client.CE2.Services
{
    public class MemoryStorage: IPersistentStorage
    {
        private Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        private Dictionary<string, MemoryStorage> sectors = new Dictionary<string, MemoryStorage>();

        public class Entry
        {
            public string Id { get; set; }
            public byte[] Data { get; set; }
        }

        public bool ContainsEntry(string id)
        {
            return entries.ContainsKey(id);
        }

        /// <summary>
        /// A missing id throws KeyNotFoundException; each call returns a separate stream with its
        /// own position over the stored array.
        /// </summary>
        public Stream ReadEntry(string id)
        {
            return new MemoryStream(entries[id].Data);
        }

        public void WriteEntry(string id, Action<Stream> writer)
        {
            // Removed first because Dictionary.Add throws on a duplicate key; if the writer then
            // throws, the id is left with no entry.
            if (ContainsEntry(id))
                entries.Remove(id);

            var stream = new MemoryStream();
            writer(stream);

            // ToArray copies all written bytes, whatever the stream's final position.
            entries.Add(id, new Entry { Id = id, Data = stream.ToArray()});
        }

        public void DeleteEntry(string id)
        {
            if (entries.ContainsKey(id))
                entries.Remove(id);
        }

        /// <summary>
        /// Removing a subsector drops its whole nested tree of entries and subsectors.
        /// </summary>
        public void DeleteSubsector(string id)
        {
            if (sectors.ContainsKey(id))
                sectors.Remove(id);
        }

        public void DeleteAll()
        {
            entries.Clear();
            sectors.Clear();
        }

        public void RenameEntry(string id, string newId)
        {
            // Throws KeyNotFoundException for a missing id; if newId already exists, Add throws
            // after id was removed, so the entry is lost.
            var entry = entries[id];
            entry.Id = newId;
            entries.Remove(id);
            entries.Add(newId, entry);
        }

        /// <summary>
        /// Created on first request; later calls return the same instance, so data written through
        /// it stays reachable.
        /// </summary>
        public IPersistentStorage Subsector(string id)
        {
            if (!sectors.ContainsKey(id))
                sectors[id] = new MemoryStorage();
            
            return sectors[id];
        }

        /// <summary>
        /// A live view of the keys; changing entries while enumerating it throws.
        /// </summary>
        public IEnumerable<string> Entries
        {
            get { return entries.Keys; }
        }

        public IEnumerable<string> SubsectorsIds
        {
            get { return sectors.Keys; }
        }

        public string GetDiskPath(string id, bool createDirectory)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// False, so callers can check this before calling GetDiskPath, which throws.
        /// </summary>
        public bool CanGetDiskPaths
        {
            get { return false; }
        }

        public void  DeleteEntryFile(string path)
        {
            throw new ProgrammerSanityException("This method is not implemented for CE client");
        }
    }
}
