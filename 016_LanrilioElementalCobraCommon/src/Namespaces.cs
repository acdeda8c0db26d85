// Namespaces of this assembly that other parts import (005 Settings.Devices, 026 BackCommunication)
// while using no type from them. A namespace exists in an assembly only through a type, so each
// holds this one internal marker.
namespace Lanrilio.Elemental.Cobra.Common.Settings.Devices { internal static class NamespaceMarker { } }
namespace Lanrilio.Elemental.Cobra.Common.BackCommunication { internal static class NamespaceMarker { } }
