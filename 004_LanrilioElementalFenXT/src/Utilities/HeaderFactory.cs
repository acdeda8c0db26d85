/*
 * Fluent builder for gRPC Metadata. New makes a factory with empty Metadata, and Add appends an
 * entry and returns the same factory, so HeaderFactory.New.Add(a).Add(b).Metadata holds both
 * entries.
 */
using System.Security;

using Grpc.Core;

namespace Lanrilio.Elemental.FenXT.Utilities
{
    public class HeaderFactory
    {
        #region Constructors
        private HeaderFactory()
        {
            Metadata = new Metadata();
        }
        #endregion

        #region Properties

        public Metadata Metadata { get; }

        /// <summary>
        /// A property that allocates on every read, so two reads give two separate header sets.
        /// </summary>
        public static HeaderFactory New => new HeaderFactory();

        #endregion

        #region Instance methods
        public HeaderFactory Add(Metadata.Entry entry)
        {
            Metadata.Add(entry);
            return this;
        }
        #endregion
    }
}
