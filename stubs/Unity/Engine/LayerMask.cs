// Stand-in for Unity's LayerMask: not the real engine. A bit field of layers, and the layers' names.

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = new string[32];
        static LayerMask()
        {
            string[] table = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
                "Heal1", "Heal2", "AttackHeal1", "AttackHeal2", "Building1", "Building2", "", "", "", "Ground" };
            table.CopyTo(names, 0);
        }
        public int value { get; set; }
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static int NameToLayer(string name) { return System.Array.IndexOf(names, name); }
    }
}
