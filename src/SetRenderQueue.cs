/*
 * On start, sets render queue 3300 on the shared material of every child renderer, inactive ones
 * included, after re-resolving each material's shader by its name.
 */
using UnityEngine;


public class SetRenderQueue : MonoBehaviour
{
	Material mMat;
	
	int renderQueue = 3300;
	
	
	void Start()
	{
		Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>(true);
		for (int i=0; i<renders.Length; i++)
		{
			Material mt = renders[i].sharedMaterial;
			if (mt != null)
			{
				if (mt.shader != null)
				{
					string shaderName = mt.shader.name;
					
					Shader shd = Shader.Find(shaderName);
					if (shd != null)
					{
						renders[i].sharedMaterial.shader = shd;
					}
				}
				// The material is shared, so every object using it gets this queue.
				mt.renderQueue = renderQueue;
			}
			
		}
		
	}
	
}
