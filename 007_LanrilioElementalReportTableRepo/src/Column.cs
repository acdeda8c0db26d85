/*
 * Describes one table column by a header name and a delegate that turns a reading into the cell
 * text.
 */
using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Report.TableReport
{
    public class Column
    {
        public Column ( string name, Func<Reading, string> getValueAction )
        {
            Name = name;
            this.getValueAction = getValueAction;
        }

        public string Name { get; }

        /// <summary>
        /// A null result from the delegate becomes an empty string, so callers never receive null.
        /// </summary>
        public string GetValue ( Reading reading ) => getValueAction.Invoke ( reading ) ?? string.Empty;

        private Func<Reading, string> getValueAction { get; }
    }
}
