/*
 * Creates release versions stamped with a user, the current time and a reason, and reads them back
 * by Id. The highest Id counts as the latest version.
 */
using System;
using System.Linq;
using Sellerix.Bundles.DAL.Models;
using Sellerix.Bundles.DAL.Repository;
using Sellerix.Common;
using Sellerix.DAL.IRepositories;

namespace Sellerix.Bundles.GlobalServices.Services
{
    public static class BundleVersionGlobalService
    {
        public static BundleVersion LastOrDefault(IRepositoryLibrary repo, int bundleVersionId)
        {
            // Returns null when no version has the given Id.
            return repo.Get<IBundleVersionRepository>().Query().OrderByDescending(x => x.Id)
                .FirstOrDefault(x => x.Id == bundleVersionId);
        }

        /// <summary>
        /// Создает BundleVersion.
        /// </summary>
        /// <returns><see cref="BundleVersion"/> new.</returns>
        public static BundleVersion Create(IRepositoryLibrary repo, Guid userId, string reason)
        {
            // The timestamp is taken from CustomDate.Now at the moment of the call.
            var v = new BundleVersion(userId, CustomDate.Now, reason);
            return repo.Get<IBundleVersionRepository>().Add(v);
        }

        /// <summary>
        /// Return latest version id
        /// </summary>
        public static int GetVersion(IRepositoryLibrary repo)
        {
            // An empty table gives 0, because FirstOrDefault over int returns the default value.
            return repo.Get<IBundleVersionRepository>().Query().OrderByDescending(x => x.Id).Select(x=>x.Id).FirstOrDefault();
        }
    }
}
