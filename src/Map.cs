/// <summary>
/// The battle map's meshes whose material MeshRendererChangeMaterial can swap.
/// </summary>
public enum Map {
	Alpha_Deka_All,
	Bridge_Stone_Dif,
	Loca_Dif,
	Tree_Dif
}
