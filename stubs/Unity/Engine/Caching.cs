// Stand-in for Unity's Caching: not the real engine. No asset bundles are downloaded here, so the
// cache is always empty and cleaning it always succeeds.
namespace UnityEngine
{
    public static class Caching
    {
        public static bool CleanCache() { return true; }
    }
}
