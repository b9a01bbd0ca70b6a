using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using ElbeRix.Framework.Storage;

namespace ElbeRix.Flow.Client.CE2
{
    /// <summary>
    /// The client's settings: each key is an entry of the storage; a key that was never stored
    /// takes its value from the defaults file ("key=value" lines), and an unknown key is null.
    /// </summary>
    public class PersistentDictionary
    {
        private readonly IPersistentStorage _storage;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public static PersistentDictionary Instance { get; set; }

        public PersistentDictionary(IPersistentStorage storage, string defaultsFile)
        {
            _storage = storage;
            foreach (var line in File.ReadAllLines(defaultsFile))
            {
                var separator = line.IndexOf('=');
                if (separator > 0) _values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            foreach (var key in storage.Entries)
                using (var reader = new StreamReader(storage.ReadEntry(key), Encoding.UTF8))
                    _values[key] = reader.ReadToEnd();
        }

        public string this[string key]
        {
            get { string value; return _values.TryGetValue(key, out value) ? value : null; }
            set { _values[key] = value; }
        }

        /// <summary>
        /// The name by which the server knows this device.
        /// </summary>
        public string HostName
        {
            get { return Dns.GetHostName(); }
        }

        /// <summary>
        /// Stores every value, so that it outlives the program.
        /// </summary>
        public void Commit()
        {
            foreach (var pair in _values)
            {
                var bytes = Encoding.UTF8.GetBytes(pair.Value ?? "");
                _storage.WriteEntry(pair.Key, s => s.Write(bytes, 0, bytes.Length));
            }
        }
    }
}
