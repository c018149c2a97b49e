/*
 * Namespaces that files of this part import without using anything from them. A namespace is
 * seen by other assemblies only when it holds a type, so each holds an internal marker.
 */
namespace ObbeDex.Controls.StandAlone.Weather { internal static class NamespaceMarker { } }
namespace ObbeDex.Controls._SharedControls { internal static class NamespaceMarker { } }
