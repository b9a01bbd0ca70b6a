// Stand-in for the maker's ElbeRix.Framework library (not available): the helpers, storage
// contract and exceptions that the client calls, written from their callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElbeRix.Framework
{
    /// <summary>Thrown where the code meets a state that a programmer's mistake led to.</summary>
    public class ProgrammerSanityException : Exception
    {
        public ProgrammerSanityException(string message) : base(message) { }
    }
}

namespace ElbeRix.Framework.Storage
{
    /// <summary>A tree of named byte entries (files) and named subsectors (folders).</summary>
    public interface IPersistentStorage
    {
        IEnumerable<string> Entries { get; }
        IEnumerable<string> SubsectorsIds { get; }
        bool CanGetDiskPaths { get; }
        bool ContainsEntry(string id);
        void DeleteAll();
        void DeleteEntry(string id);
        void DeleteSubsector(string id);
        string GetDiskPath(string id, bool createDirectory);
        Stream ReadEntry(string id);
        void RenameEntry(string id, string newId);
        IPersistentStorage Subsector(string id);
        void WriteEntry(string id, Action<Stream> writer);
        void DeleteEntryFile(string path);
    }
}

namespace ElbeRix.Framework.Util
{
    public class ValueEventArgs<T> : EventArgs
    {
        public ValueEventArgs(T value) { Value = value; }
        public T Value { get; private set; }
    }

    public static class Monads
    {
        /// <summary>Runs the action on the object unless it is null (used to raise events).</summary>
        public static void Do<T>(this T obj, Action<T> action) where T : class
        {
            if (obj != null) action(obj);
        }

        public static string IfNullOrEmpty(this string s, string alternative)
        {
            return string.IsNullOrEmpty(s) ? alternative : s;
        }

        public static T Cast<T>(this object obj)
        {
            return (T)obj;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }

        /// <summary>Index of the first item that fits, or -1.</summary>
        public static int FirstIndexWhere<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in items)
            {
                if (predicate(item)) return index;
                index++;
            }
            return -1;
        }

        /// <summary>Keeps the first item of each key, in order.</summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            var seen = new HashSet<TKey>();
            return items.Where(i => seen.Add(key(i)));
        }
    }
}
