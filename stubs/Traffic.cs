// Stand-in for the traffic system's spawner: it keeps its traffic cars under one parent object
// (TrafficCarsParent), made when the spawner wakes unless the prefab names one. No cars are spawned.
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour
{
	public Transform TrafficCarsParent;

	void Awake()
	{
		if (TrafficCarsParent == null) TrafficCarsParent = new GameObject("TrafficCarsParent").transform;
	}
}
