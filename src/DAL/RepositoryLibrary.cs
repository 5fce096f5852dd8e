/*
 * Hands the services their repositories: one of each, kept for the life of the library.
 */
using System.Linq;
using Sellerix.DAL.IRepositories;

namespace Sellerix.DAL.IRepositories
{
    public interface IRepositoryLibrary
    {
        T Get<T>();
    }
}

namespace Sellerix.Bundles.DAL.Repository
{
    public class RepositoryLibrary : IRepositoryLibrary
    {
        private readonly object[] repositories = { new BundleItemRepository(), new BundleVersionRepository() };

        public T Get<T>()
        {
            return repositories.OfType<T>().First();
        }
    }
}
