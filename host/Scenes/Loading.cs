// The loading screen between the menus and a battle: its bar, and the script that goes on.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildLoading()
        {
            GameObject loading = Root("Loading");
            UISlider bar = Child(loading, "Bar").Add<UISlider>();
            loading.Add<Loading>(l => l.SliderLoaded = bar);
        }
    }
}
