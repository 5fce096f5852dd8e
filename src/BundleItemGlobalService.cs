/*
 * Records content package entries per platform and name, adding a row only when the checksum
 * differs from the newest existing entry. UpdateOrCreate calls FindLast, which sorts the
 * repository query by Version in descending order. LastVersion uses the same ordering over every
 * entry, whatever its platform or name.
 */
using System.Linq;
using Sellerix.Bundles.DAL.Models;
using Sellerix.Bundles.DAL.Repository;
using Sellerix.Common;
using Sellerix.DAL.IRepositories;

namespace Sellerix.Bundles.GlobalServices.Services
{


    public static class BundleItemGlobalService
    {

        /// <summary>
        /// создает запись токо если хеш различается
        /// </summary>
        /// <returns>Новый <see cref="BundleItem"/> или null, если хеш совпадает</returns>
        public static BundleItem UpdateOrCreate(IRepositoryLibrary repo,
            byte platformName, string name,  string crc, string manifest, string filePath, int bundleVersion)
        {
            var last = FindLast(repo, platformName, name);
            // With no earlier entry for this platform and name, a new entry is always created.
            if (last == null)
            {
                return repo.Get<IBundleItemRepository>().Create(platformName, name, bundleVersion,
                    filePath, 
                    CustomDate.Now, crc, manifest);

            }

            // Only the newest entry is compared. String == is ordinal, so checksums that differ
            // only in letter case count as different and a new row is created.
            if (last.Crc == crc)
            {
                return null;
            }
            return repo.Get<IBundleItemRepository>().Create(platformName, name, bundleVersion,
                filePath,
                CustomDate.Now, crc, manifest);

        }

        public static BundleItem FindLast(IRepositoryLibrary repo,
            byte platformName, string name)
        {
            // Returns null when no entry matches the platform and name.
            return repo.Get<IBundleItemRepository>()
                .Query(platformName: platformName, nameHash: name)
                .OrderByDescending(x => x.Version)
                .FirstOrDefault();
        }

        public static int LastVersion(IRepositoryLibrary repo)
        {
            // With no entries at all, FirstOrDefault over int yields 0.
            return repo.Get<IBundleItemRepository>()
                .Query()
                .OrderByDescending(x => x.Version)
                .Select(x=>x.Version)
                .FirstOrDefault();
        }
    }
}
