// Placeholder so that the stand-in project builds before its first stand-in lands.
namespace Stubs { internal static class AssemblyMarker { } }
