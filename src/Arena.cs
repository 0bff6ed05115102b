/*
 * Spawns one arena prefab, picked by Location, at the prefab's own position and rotation and
 * parents it under this singleton.
 */
using UnityEngine;

public class Arena : MonoSingleton<Arena> 
{
	private GameObject arenaMesh;
	private GameObject arenaPrefab;
	
	public GameObject VILLAGE;
	public GameObject CASTLE;
	public GameObject RIVER;
	public GameObject WOODS;
	public GameObject MOUNTAINS;
	public GameObject POND;
	public GameObject HEATH;
	
	
	public override void Init ()
	{		
	}	
	public enum Location 
	{ 
		VILLAGE,
		CASTLE,
		RIVER, 
		WOODS,
		MOUNTAINS,
		POND,
		HEATH
	}
	
	public void AddArena(Arena.Location arenaLocation)
	{
		
		
		arenaPrefab = null;		
		switch(arenaLocation) 
		{	case Arena.Location.VILLAGE:
				arenaPrefab=VILLAGE;
			break;
			case Arena.Location.CASTLE:
				arenaPrefab=CASTLE;
			break;
			case Arena.Location.RIVER:
				arenaPrefab=RIVER;
				break;
			case Arena.Location.WOODS:
				arenaPrefab=WOODS;
				break;
			case Arena.Location.MOUNTAINS:
				arenaPrefab=MOUNTAINS;
				break;
			case Arena.Location.POND:
				arenaPrefab=POND;
				break;
			case Arena.Location.HEATH:
				arenaPrefab=HEATH;
				break;
			// A value outside the enum, such as a cast integer, falls back to the HEATH prefab.
			default:		
				arenaPrefab=HEATH;
				break;
		}
		
		// Each call creates a new copy, and arenaMesh keeps only the most recent one.
		arenaMesh = Instantiate(arenaPrefab, arenaPrefab.transform.position, arenaPrefab.transform.rotation) as GameObject;
		// Parenting the new copy under this object ties it to this object's transform.
		arenaMesh.transform.parent=this.transform;		
		
		
	}
	
	
}
