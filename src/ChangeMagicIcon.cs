/*
 * Starts cycling hints two seconds after Start and never stops. Each step passes the hint index to
 * CNI and runs a slide: the panel clip narrows and the scrollers move to StartVec, then the clip
 * widens again and they move to FinishVec. Hint 0 shows first, for twice the delay, unless LAB
 * reports a cache. After that the index runs from 1 to the last entry and wraps back to 1.
 */
using UnityEngine;
using System.Collections;

public class ChangeMagicIcon : MonoBehaviour {
    public ChangeNotionIcon CNI;
    public UIPanel Pan;
    public GameObject[] Scroller;
    public Vector3[] StartVec;
    public Vector3[] FinishVec;
    
    public LoadAssetBundles LAB;
    public float delay = 7;

    
    protected void Start()
    {
        Invoke ("dat",2);
    }
    protected void dat()
    {
        StartCoroutine(ChangeData());
    }
    protected IEnumerator ChangeData()
    {
        int  index = 0;
		if (LAB.GetIsCached ()) {
			// The integer Random.Range excludes its upper bound, so this picks one of 1 to
			// Length-1 and skips hint 0.
			index = Random.Range(1,PossibleMagic.HintText.Length);
		}
        while (true)
        {
			Change (index);
			if(index == 0)
			{
				yield return new WaitForSeconds (2 * delay);
			}
			else{
				yield return new WaitForSeconds (delay);
			}

			// For example, with 4 hints the order is 0, 1, 2, 3, 1, 2, 3, and so on.
			if (index == PossibleMagic.HintText.Length - 1) {
				index = 1;
			} else {
				index++;
			}
        }

    }
    protected virtual void Change(int index)
    {
        if (CNI)
        CNI.Change(index);

        StartCoroutine(SlideScrollers());	
    }

    IEnumerator SlideScrollers(){

        // The clip closes over 0.5 s, the same time ChangeNotionIcon waits before swapping the
        // text. The new text therefore appears while the panel is narrow.
        LeanTween.value(gameObject,Pan.baseClipRegion.z, 10, 0.5f).setOnUpdate((float val) =>{
            Pan.baseClipRegion = new Vector4(0, 0, val, 350);
        });
        // StartVec and FinishVec need at least as many entries as Scroller.
        for (int i = 0; i < Scroller.Length;i++ ){
            LeanTween.moveLocal(Scroller[i], StartVec[i], 0.5f);
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < Scroller.Length; i++)
        {
            LeanTween.moveLocal(Scroller[i], FinishVec[i], 0.5f);
        }

        LeanTween.value(gameObject, Pan.baseClipRegion.z, 1000, 0.5f).setOnUpdate((float val) =>
        {
            Pan.baseClipRegion = new Vector4(0, 0, val, 350);
        });

    }
}
