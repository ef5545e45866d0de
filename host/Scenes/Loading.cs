// The loading screen between the menus and a battle: its bar, the top players download and the
// table that picks the next opponent from them.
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
            loading.Add<TopPlayerClass>();
            loading.Add<TableRatingInformation>();
        }
    }
}
