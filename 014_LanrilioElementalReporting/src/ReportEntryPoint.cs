/*
 * Marks a class as a report entry point; AttributeUsage allows classes only, once each, and
 * inherits.
 */
using System;

namespace Lanrilio.Elemental.Reporting
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ReportEntryPoint : Attribute
    {
        public ReportEntryPoint()
        {
        }
    }
}
