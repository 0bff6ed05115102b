using UnityEngine;

public class Arena : MonoSingleton<Arena> 
{
	private GameObject arenaMesh;
	private GameObject tempobj;
	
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
	
	/// <summary>
	/// Each call adds a new copy under this object; earlier copies stay in place.
	/// </summary>
	public void AddArena(Arena.Location arenaLocation)
	{
		
		
		tempobj = null;		
		switch(arenaLocation) 
		{	case Arena.Location.VILLAGE:
				tempobj=VILLAGE;
			break;
			case Arena.Location.CASTLE:
				tempobj=CASTLE;
			break;
			case Arena.Location.RIVER:
				tempobj=RIVER;
				break;
			case Arena.Location.WOODS:
				tempobj=WOODS;
				break;
			case Arena.Location.MOUNTAINS:
				tempobj=MOUNTAINS;
				break;
			case Arena.Location.POND:
				tempobj=POND;
				break;
			case Arena.Location.HEATH:
				tempobj=HEATH;
				break;
			// A value outside the enum falls back to HEATH.
			default:		
				tempobj=HEATH;
				break;
		}
		
		// Copies the prefab's own world position and rotation; parenting afterwards keeps that
		// world pose.
		arenaMesh = Instantiate(tempobj, tempobj.transform.position, tempobj.transform.rotation) as GameObject;
		arenaMesh.transform.parent=this.transform;		
		
		
	}
	
	
}
