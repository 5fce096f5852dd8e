/*
 * Stores release versions in memory, numbering them 1, 2, … as they are added.
 */
using System.Collections.Generic;
using Sellerix.Bundles.DAL.Models;

namespace Sellerix.Bundles.DAL.Repository
{
    /// <summary>
    /// Keeps release versions in the order they were added. Each version's Id is the list's count
    /// right after adding it, so ids run 1, 2, 3 and equal position plus one.
    /// </summary>
    public interface IBundleVersionRepository
    {
        IEnumerable<BundleVersion> Query();

        BundleVersion Add(BundleVersion version);
    }

    public class BundleVersionRepository : IBundleVersionRepository
    {
        private readonly List<BundleVersion> versions = new List<BundleVersion>();

        public IEnumerable<BundleVersion> Query()
        {
            return versions;
        }

        public BundleVersion Add(BundleVersion version)
        {
            versions.Add(version);
            // Set after Add, so the first version gets 1, and any Id the caller had set is
            // overwritten.
            version.Id = versions.Count;
            return version;
        }
    }
}
