/*
 * In Awake, picks one index and publishes the material at that index from each of four arrays. The
 * index is random when _Random is set and the inspector value otherwise.
 */
using UnityEngine;

public class ChangeMapMaterial : MonoBehaviour {
    public bool _Random;
    public int rand;
    public Material[] Alpha_Deka_All;
    public static Material New_Alpha_Deka_All;

    public Material[] Bridge_Stone_Dif;
    public static Material New_Bridge_Stone_Dif;

    public Material[] Loca_Dif;
    public static Material New_Loca_Dif;

    public Material[] Tree_Dif;
    public static Material New_Tree_Dif;

    void Awake()
    {

        if (_Random)
        {
            // The range comes from Alpha_Deka_All's length only, so the other three arrays need at
            // least as many entries.
            rand = Random.Range(0, Alpha_Deka_All.Length);
        }
        // Static so other scripts can use the chosen materials after Awake, before any Start.
        New_Alpha_Deka_All = Alpha_Deka_All[rand];
        New_Bridge_Stone_Dif = Bridge_Stone_Dif[rand];
        New_Loca_Dif = Loca_Dif[rand];
        New_Tree_Dif = Tree_Dif[rand];

    }
}
