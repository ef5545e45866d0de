using UnityEngine;

public class CardAnimator : MonoBehaviour
{
    bool flag = false;
    public Animator Anim;
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            if(!flag)
            {
                flag = true;
                Anim.SetBool("Open", true);
                Anim.SetBool("Close",false);

            }
            else
            {
                flag = false;
                Anim.SetBool("Close", true);
                Anim.SetBool("Open", false);
            }
        }
    }
}
