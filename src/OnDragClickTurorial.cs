/*
 * Advances the tutorial one step, only on the first click or drag, tracked by stepped. Clicks and
 * drag starts also call MenuAgregator.AlphaVoid.
 */
using UnityEngine;

public class OnDragClickTurorial : MonoBehaviour {
    bool stepped;
    void OnClick()
    {
        MenuAgregator.AlphaVoid();
        if (!stepped)
        {
            stepped = true;
            TutorialClass.instance.Step();
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!stepped)
        {
            stepped = true;
            TutorialClass.instance.Step();
        }
    }

    void OnDragStart()
    {
        MenuAgregator.AlphaVoid();
    }
}
