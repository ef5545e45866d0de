// The pool test scene: the manager, a pooled object that leaves on a trigger contact, the panel
// and the layer check.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildPoolTest()
        {
            Root("TestManager").Add<TestManager>();
            GameObject pooled = Root("TestObject");
            pooled.Add<BoxCollider>(c => c.isTrigger = true);
            pooled.Add<TestObject>();
            Root("TestPanel").Add<TestPanel>();
            GameObject layer = Root("TestLayer");
            layer.layer = 8;
            layer.Add<TestLayer>(t => t._layer = new LayerMask { value = 1 << 8 });
        }
    }
}
