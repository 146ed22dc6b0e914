// Namespaces of libraries that the scripts name in `using` lines but never call. A namespace
// exists for the compiler only with a type in it, hence the empty marker classes.
namespace DG.Tweening { internal static class Unused { } }
namespace VoxelBusters.NativePlugins { internal static class Unused { } }
namespace BelnoMex.RendaLia { internal static class Unused { } }
namespace ZKWCryptoPlayerPrefs { internal static class Unused { } }
namespace UnityEngine.Assertions { internal static class Unused { } }
