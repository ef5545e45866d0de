/*
 * On Awake, gives the mesh renderer's materials the serialized render queues by index.
 */
using UnityEngine;


[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField] protected int[] m_queues = new int[] { 3000 };


	protected void Awake()
	{
		Material[] mats = GetComponent<MeshRenderer>().materials;

		// Only the shorter of the two counts is applied, so extra queues or materials are skipped.
		for (int i = 0; i < mats.Length && i < m_queues.Length; ++i)
		{
			mats[i].renderQueue = m_queues[i];
		}
	}	
}
