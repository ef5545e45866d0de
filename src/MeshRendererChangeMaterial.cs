/*
 * Gives this object's MeshRenderer one of the shared map materials on Start. It picks the static
 * field of ChangeMapMaterial that matches the map value set in the inspector.
 */
using UnityEngine;

public class MeshRendererChangeMaterial : MonoBehaviour {
    public Map map;
	// Use this for initialization
    protected virtual void Start()
    {
        // A map value without a case here leaves the renderer's material as it was.
        switch (map)
        {
            case Map.Alpha_Deka_All:
                gameObject.GetComponent<MeshRenderer>().material = ChangeMapMaterial.New_Alpha_Deka_All;
                break;
            case Map.Bridge_Stone_Dif:
                gameObject.GetComponent<MeshRenderer>().material = ChangeMapMaterial.New_Bridge_Stone_Dif;
                break;
            case Map.Loca_Dif:
                gameObject.GetComponent<MeshRenderer>().material = ChangeMapMaterial.New_Loca_Dif;
                break;
            case Map.Tree_Dif:
                gameObject.GetComponent<MeshRenderer>().material = ChangeMapMaterial.New_Tree_Dif;
                break;
        }
    }
	
}
