using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps allRaceBikes in race order, the furthest along the track first, and the player's place in
/// playerPos (1 for first). The player's bike is the first of allRaceBikes as the scene holds them,
/// and is named after the profile so the standings can find it.
/// </summary>
public class PosCalculator : MonoBehaviour
{
	public GameObject[] allRaceBikes;
	public static int playerPos;
	public static PosCalculator instance;
	GameObject playerBike;

	void Awake()
	{
		instance = this;
		playerBike = allRaceBikes[0];
		playerBike.name = PlayerPrefs.GetString("playerNamee");
	}

	void Update()
	{
		// A stable sort, so racers level with each other keep their order.
		allRaceBikes = allRaceBikes.OrderByDescending(bike => bike.transform.position.z).ToArray();
		playerPos = System.Array.IndexOf(allRaceBikes, playerBike) + 1;
	}
}
