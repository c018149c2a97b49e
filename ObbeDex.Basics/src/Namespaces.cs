/*
 * Namespaces that files of the program import without using anything from them. Another assembly
 * sees a namespace only when it holds a type, so each holds an internal marker.
 */
namespace ObbeDex.Basics { }
namespace ObbeDex.Basics.Extensions { internal static class NamespaceMarker { } }
namespace ObbeDex.Basics.SessionPlan { internal static class NamespaceMarker { } }
namespace ObbeDex.Basics.Devices.Sensor { internal static class NamespaceMarker { } }
namespace ObbeDex.Basics.Serializing { internal static class NamespaceMarker { } }
namespace ObbeDex.Basics.Reminders { internal static class NamespaceMarker { } }
namespace ObbeDex.Basics.Modules.Application { internal static class NamespaceMarker { } }
namespace ObbeDex.Basics.IOManager { internal static class NamespaceMarker { } }
