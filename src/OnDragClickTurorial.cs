using UnityEngine;

public class OnDragClickTurorial : MonoBehaviour {
    /// <summary>
    /// Set on the first click or drag, so the tutorial advances only once for each instance.
    /// </summary>
    bool flag;
    void OnClick()
    {
        MenuAgregator.AlphaVoid();
        if (!flag)
        {
            flag = true;
            TutorialClass.instance.Step();
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!flag)
        {
            flag = true;
            TutorialClass.instance.Step();
        }
    }

    void OnDragStart()
    {
        MenuAgregator.AlphaVoid();
    }
}
