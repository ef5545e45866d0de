/*
 * Every left mouse press anywhere toggles the card. The Animator's Open and Close bools are always
 * set to opposite values, so the card alternates between its opening and closing states.
 */
using UnityEngine;

public class CardAnimator : MonoBehaviour
{
    bool open = false;
    public Animator Anim;
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            if(!open)
            {
                open = true;
                Anim.SetBool("Open", true);
                Anim.SetBool("Close",false);

            }
            else
            {
                open = false;
                Anim.SetBool("Close", true);
                Anim.SetBool("Open", false);
            }
        }
    }
}
