/*
 * Represents a position in a tree as an ordered list of long ids, root first. The same path can be
 * written as a slash-separated string or as 8 bytes per id, and Parse reads each form back. Root
 * and Child build new instances by copying ids, so public members never change an existing
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Core.Domain.Identity
{
    public sealed class HierarchyId
    {
        /// <summary>
        /// Keys are 0, 1, 2… assigned by Add, so the sorted order equals the insertion order and
        /// Level equals the count.
        /// </summary>
        private readonly SortedList<int, long> _sortedIds;

        public IReadOnlyDictionary<int, long> Ids => _sortedIds;

        public string Path => $"/{string.Join("/", Ids.Values)}";

        public int Level => _sortedIds.Count;

        public HierarchyId()
        {
            _sortedIds = new SortedList<int, long>();
        }

        /// <summary>
        /// Appends at key Ids.Count, the next level: after ids 5 and 9 (keys 0 and 1), adding 3
        /// uses key 2.
        /// </summary>
        internal void Add(long value)
        {
            _sortedIds.Add(Ids.Count, value);
        }

        /// <summary>
        /// Copies this path and appends id, leaving this instance unchanged: Child(3) on /5/9 gives
        /// /5/9/3.
        /// </summary>
        public HierarchyId Child(long id)
        {
            var hid = new HierarchyId();

            Ids.Values.ToList().ForEach(x =>
            {
                hid.Add(x);
            });

            hid.Add(id);

            return hid;
        }

        /// <summary>
        /// Concatenates the BitConverter bytes in level order, 8 per id in machine byte order,
        /// which Parse(byte[]) reverses on a machine with the same endianness.
        /// </summary>
        public byte[] GetBytes()
        {
            return Ids.SelectMany(x => BitConverter.GetBytes(x.Value)).ToArray();
        }

        public override string ToString()
        {
            return Path;
        }

        /// <summary>
        /// Splits the bytes into 8-byte chunks and reads each chunk as a long; a trailing chunk
        /// shorter than 8 bytes makes ToInt64 throw.
        /// </summary>
        public static HierarchyId Parse(byte[] bytes)
        {
            var hid = new HierarchyId();

            bytes.Chunk(8).Select(x => BitConverter.ToInt64(x.ToArray(), 0)).ToList().ForEach(x =>
            {
                hid.Add(x);
            });

            return hid;
        }

        /// <summary>
        /// Empty segments from leading, trailing or doubled slashes are dropped, so "/5/9" and
        /// "5/9/" both give /5/9; a non-numeric segment makes long.Parse throw.
        /// </summary>
        public static HierarchyId Parse(string value)
        {
            var hid = new HierarchyId();

            value.Split('/').Where(x => !string.IsNullOrEmpty(x)).Select(x => long.Parse(x)).ToList().ForEach(x =>
            {
                hid.Add(x);
            });

            return hid;
        }

        /// <summary>
        /// Builds a one-level path: Root(7).Path is "/7".
        /// </summary>
        public static HierarchyId Root(long id)
        {
            return (new HierarchyId()).Child(id);
        }

        /// <summary>
        /// True when this path starts with hid's path, i.e. this is hid or below it; whole ids are
        /// compared, so "/12" does not match "/1".
        /// </summary>
        public bool IsLeaf(HierarchyId hid)
        {
            return (Path + "/").StartsWith(hid.Path + "/");
        }

        /// <summary>
        /// True if this path is at or below any of hids; an empty sequence gives false.
        /// </summary>
        public bool IsLeaf(IEnumerable<HierarchyId> hids)
        {
            foreach (var item in hids)
            {
                if (IsLeaf(item))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
