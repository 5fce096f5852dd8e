/*
 * Stores content package entries in memory and queries them by platform and name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellerix.Bundles.DAL.Models;

namespace Sellerix.Bundles.DAL.Repository
{
    /// <summary>
    /// Keeps bundle entries in a list, newest at the front, and filters them by platform byte and
    /// name. A null filter matches every entry. Create builds the row from its arguments and
    /// inserts it at index 0, so Query yields matches in reverse order of creation.
    /// </summary>
    public interface IBundleItemRepository
    {
        /// <summary>
        /// The null defaults apply only through the interface, because the class's own signature
        /// declares none.
        /// </summary>
        IEnumerable<BundleItem> Query(byte? platformName = null, string nameHash = null);

        BundleItem Create(byte platformName, string name, int bundleVersion, string filePath,
            DateTime date, string crc, string manifest);
    }

    public class BundleItemRepository : IBundleItemRepository
    {
        /// <summary>
        /// Index 0 always holds the most recently created entry, and nothing here removes or
        /// reorders rows.
        /// </summary>
        private readonly List<BundleItem> items = new List<BundleItem>();

        public IEnumerable<BundleItem> Query(byte? platformName, string nameHash)
        {
            // Where is lazy, so entries created before enumeration starts are included.
            return items.Where(x => (platformName == null || x.PlatformName == platformName)
                && (nameHash == null || x.Name == nameHash));
        }

        public BundleItem Create(byte platformName, string name, int bundleVersion, string filePath,
            DateTime date, string crc, string manifest)
        {
            var item = new BundleItem
            {
                PlatformName = platformName, Name = name, Version = bundleVersion, FilePath = filePath,
                Date = date, Crc = crc, Manifest = manifest
            };
            // Newest first, so that among entries of the same version the latest one counts.
            items.Insert(0, item);
            return item;
        }
    }
}
