/*
 * The six jobs of the bundle services, through a RepositoryLibrary as a caller creates it.
 */
using System;
using Sellerix.Bundles.DAL.Repository;
using Xunit;
using static Sellerix.Bundles.GlobalServices.Services.BundleItemGlobalService;
using static Sellerix.Bundles.GlobalServices.Services.BundleVersionGlobalService;

namespace Sellerix.Bundles.Tests
{
    /// <summary>
    /// Exercises the bundle item and version services through a RepositoryLibrary. xUnit creates a
    /// new test-class instance per test, so every test starts with empty stores and version ids
    /// starting at 1. Item tests cover storing, highest-version lookup and the checksum rule;
    /// version tests cover numbering, lookup by id and the latest id.
    /// </summary>
    public class BundleServiceTests
    {
        private readonly RepositoryLibrary repo = new RepositoryLibrary();

        [Fact]
        public void UpdateOrCreateStoresAnEntry()
        {
            // Arguments run platform, name, checksum, manifest, file path, version, as the
            // assertion below maps them.
            var item = UpdateOrCreate(repo, 1, "ui", "aa", "{}", "ui.bin", 3);

            Assert.Equal(("ui", 3, "ui.bin", "aa", "{}"), (item.Name, item.Version, item.FilePath, item.Crc, item.Manifest));
            Assert.Same(item, FindLast(repo, 1, "ui"));
        }

        [Fact]
        public void FindLastGivesTheHighestVersion()
        {
            UpdateOrCreate(repo, 1, "ui", "aa", "", "", 5);
            // The lower version is added later, so getting "aa" shows FindLast picks by version,
            // not insertion order.
            UpdateOrCreate(repo, 1, "ui", "bb", "", "", 2);

            Assert.Equal("aa", FindLast(repo, 1, "ui").Crc);
            Assert.Null(FindLast(repo, 1, "map"));
        }

        [Fact]
        public void LastVersionGivesTheHighestOfAnyEntry()
        {
            UpdateOrCreate(repo, 1, "ui", "aa", "", "", 4);
            // Platform and name differ, so LastVersion spans all entries.
            UpdateOrCreate(repo, 2, "map", "bb", "", "", 7);

            Assert.Equal(7, LastVersion(repo));
        }

        [Fact]
        public void CreateNumbersTheVersions()
        {
            var user = Guid.NewGuid();
            Create(repo, user, "first");
            var v = Create(repo, user, "second");

            Assert.Equal((2, user, "second"), (v.Id, v.UserId, v.Reason));
        }

        [Fact]
        public void LastOrDefaultFindsAVersionById()
        {
            var v = Create(repo, Guid.NewGuid(), "first");

            Assert.Same(v, LastOrDefault(repo, 1));
            // Only one version exists, so id 2 finds nothing.
            Assert.Null(LastOrDefault(repo, 2));
        }

        [Fact]
        public void GetVersionGivesTheLatestId()
        {
            Create(repo, Guid.NewGuid(), "first");
            Create(repo, Guid.NewGuid(), "second");

            Assert.Equal(2, GetVersion(repo));
        }

        [Fact]
        public void EmptyStoreGivesVersionZero()
        {
            // With no rows, both lookups give 0 rather than failing.
            Assert.Equal(0, LastVersion(repo));
            Assert.Equal(0, GetVersion(repo));
        }

        [Fact]
        public void OnlyAChecksumDifferentFromTheNewestEntryAddsARow()
        {
            UpdateOrCreate(repo, 1, "ui", "aa", "", "", 1);

            // The same checksum as the newest platform-1 "ui" entry returns null and stores
            // nothing.
            Assert.Null(UpdateOrCreate(repo, 1, "ui", "aa", "", "", 1));
            // "AA" counts as different, so the comparison is case-sensitive.
            Assert.NotNull(UpdateOrCreate(repo, 1, "ui", "AA", "", "", 1));
            // This is compared with the newest entry, "AA", not the earlier "aa", so it is stored.
            Assert.NotNull(UpdateOrCreate(repo, 1, "ui", "aa", "", "", 1));
            Assert.Null(UpdateOrCreate(repo, 1, "ui", "aa", "", "", 1));
            // Platform and name scope the comparison, so a new platform or name stores a row.
            Assert.NotNull(UpdateOrCreate(repo, 2, "ui", "aa", "", "", 1));
            Assert.NotNull(UpdateOrCreate(repo, 1, "map", "aa", "", "", 1));
        }
    }
}
