// Stand-in for Boomlagoon JSON (the namespace only): own small code, not the plugin. The game only `using`s it and reads its data
// with LitJson; an empty namespace is not emitted into the assembly, so it holds one unused internal marker type.
namespace Boomlagoon.JSON
{
	internal static class NamespaceMarker { }
}
