using System;

namespace Lanrilio.Elemental.Exporting
{
    /// <summary>
    /// The entry point required of <see cref="IExport"/> plugin class implementations.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ExportEntryPoint : Attribute
    {
        /// <summary>
        /// Marks the class a host looks for when locating an export plugin; only one may sit on a
        /// class, and subclasses inherit it.
        /// </summary>
        public ExportEntryPoint() : base()
        {
        }
    }
}
