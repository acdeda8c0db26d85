// Lanrilio.Windows library: small Windows helpers the
// front-end calls.
using System.Drawing;
using System.Windows.Media;
using Lanrilio.Windows.Extentions;

namespace Lanrilio.Windows
{
    public static class Helpers
    {
        /// <summary>
        /// The system's UAC shield icon, shown beside actions that need elevation.
        /// </summary>
        public static ImageSource GetUacShield()
        {
            return SystemIcons.Shield.ToImageSource();
        }
    }
}
