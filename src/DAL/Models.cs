/*
 * The rows that the bundle repositories store: content package entries and release versions.
 */
using System;

namespace Sellerix.Bundles.DAL.Models
{
    /// <summary>
    /// Holds the plain rows the repositories store. BundleItem is a mutable package entry
    /// identified by platform byte, name and version. BundleVersion is a release record whose user,
    /// date and reason are fixed at construction, while Id stays settable so the repository can
    /// assign it.
    /// </summary>
    public class BundleItem
    {
        public byte PlatformName { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        public string FilePath { get; set; }
        public DateTime Date { get; set; }
        public string Crc { get; set; }
        public string Manifest { get; set; }
    }

    public class BundleVersion
    {
        public BundleVersion(Guid userId, DateTime date, string reason)
        {
            UserId = userId;
            Date = date;
            Reason = reason;
        }

        public int Id { get; set; }
        public Guid UserId { get; }
        public DateTime Date { get; }
        public string Reason { get; }
    }
}
