// Stand-in of the Android types that the head's code names: no Android runtime is on this machine.
namespace Android.OS
{
    /// <summary>Saved state of an activity; this host keeps none.</summary>
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Android fixes resource ids of libraries at start; the head has none to fix.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}
