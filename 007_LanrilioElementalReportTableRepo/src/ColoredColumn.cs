/*
 * Extends a table column so that each reading also yields a PDF colour, computed by a delegate the
 * caller supplies.
 */
using Lanrilio.Elemental.Generalized;
using PdfSharp.Drawing;
using System;

namespace Lanrilio.Elemental.Report.TableReport
{
    public class ColoredColumn : Column
    {
        public ColoredColumn ( string name, Func<Reading, string> getValueAction, Func<Reading, XColor> getColorAction ) : base ( name, getValueAction )
        {
            this.getColorAction = getColorAction;
        }

        public XColor GetColor ( Reading reading ) => getColorAction.Invoke ( reading );

        private Func<Reading, XColor> getColorAction { get; }
    }
}
