/*
 * Namespaces that files of the program import without using anything from them. A namespace is
 * seen by other assemblies only when it holds a type, so each holds an internal marker.
 */
namespace ObbeDex.Common.Interfaces { internal static class NamespaceMarker { } }
namespace ObbeDex.Common.Plan { internal static class NamespaceMarker { } }
namespace ObbeDex.Common.UserInterface { internal static class NamespaceMarker { } }
namespace ObbeDex.Common.Abstracts { internal static class NamespaceMarker { } }
namespace ObbeDex.Common.ExtensionMethods { internal static class NamespaceMarker { } }
