/*
 * Keeps a pool of copies of one prefab. The constructor pre-instantiates inactive copies, nextFree
 * hands out the first inactive one already activated, and freeObject returns it by deactivating
 * it. Active state is the only record of use, so pooled objects must be freed, not destroyed.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Recycles a GameObject (prefab) based on how many are allocated
/// </summary>
public class BulletRecycler
{
	List<GameObject>	objectList;
	GameObject			objectToRecycle;

	public BulletRecycler()
	{
		
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="BulletRecycler"/> class.
	/// </summary>
	/// <param name="go">GameObject to recycle</param>
	/// <param name="totalObjectsAtStart">number of objects created at start</param>
	public BulletRecycler(GameObject go, int totalObjectsAtStart)
	{
		objectList		= new List<GameObject> (totalObjectsAtStart);
		objectToRecycle = go;

		for (int i = 0; i < totalObjectsAtStart; ++i) 
		{
			GameObject o = MonoBehaviour.Instantiate (go) as GameObject;
			o.gameObject.SetActive(false);
			objectList.Add(o);
		}
	}

	public void Off ()
	{

	}

	/// <summary>
	/// Gets the next available GameObject of the type it belongs to.
	/// </summary>
	/// <value>The next available Object</value>
	public GameObject nextFree
	{
		get
		{
			// get the next available GameObject
			GameObject o = objectList.Where(i => !i.activeSelf)
			.FirstOrDefault();

			// make sure something is returned, and if not instantiate the object
			if(o == null)
			{
				o = MonoBehaviour.Instantiate(objectToRecycle) as GameObject;
				objectList.Add(o);
			}
			o.SetActive(true);
			
			return o;
		}	
	}
	
	/// <summary>
	/// Frees an object that is currently in use.
	/// </summary>
	/// <param name="objectToFree">Object to free.</param>
	public void freeObject(GameObject objectToFree)
	{
		objectToFree.gameObject.SetActive(false);
	}
}
