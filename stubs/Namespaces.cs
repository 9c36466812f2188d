// Namespaces that the game's scripts only name in `using` lines (store SDK, VacuumShaders'
// TerrainToMesh, Unity UI): nothing of theirs is called. A namespace exists for another assembly
// only through a type in it, so each holds one internal marker.
namespace Stores { internal class Marker { } }
namespace VacuumShaders.TerrainToMesh { internal class Marker { } }
namespace UnityEngine.UI { internal class Marker { } }
