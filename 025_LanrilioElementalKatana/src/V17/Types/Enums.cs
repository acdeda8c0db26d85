using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V17.Types
{
}
