/*
 * Stores each particle system's initial start size on Awake, then rescales all of them by one
 * factor.
 */
using UnityEngine;

public class EffectScale : MonoBehaviour {
	public float[] _allSize;
	public ParticleSystem[] _allData;
	// Use this for initialization
	public void Awake () 
	{
		_allData = gameObject.transform.GetComponentsInChildren<ParticleSystem>();
		_allSize = new float[_allData.Length];
		for(int i=0; i<_allData.Length; ++i)
		{
			_allSize[i] = _allData[i].startSize;
		}
	}
	
	public void SetScale (float size) 
	{
		for(int i=0; i<_allData.Length; ++i)
		{
			_allData[i].startSize = _allSize[i];
			// Scales from the stored base rather than the current size, so calls don't compound:
			// base 2 with size 1.5 gives 3.
			_allData[i].startSize  = size * _allSize[i];
		}	
	}
}
