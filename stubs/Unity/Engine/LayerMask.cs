// Stand-in for Unity's LayerMask: not the real engine. A bit field of layers.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value { get; set; }
    }
}
