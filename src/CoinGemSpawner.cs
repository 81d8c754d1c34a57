/*
 * At scene start, places coin prefabs on a random subset of one parent's children and, when a
 * second parent is assigned, does the same with diamond prefabs. Spawn points are collected into
 * an array, shuffled, and only the first N are used, so each point holds at most one pickup.
 */
using UnityEngine;
using System;

public class CoinGemSpawner : MonoBehaviour
{

	private static System.Random _random = new System.Random ();

	public GameObject CoinPrefab;
	public GameObject DiamondPrefab;
	public GameObject CoinSpawnPointsParent;
	public GameObject DiamondSpawnPointsParent;

	public int NumCoinsToSpawn = 20;
	public int NumDiamondsToSpawn = 4;

	void Awake ()
	{

	}

	// Use this for initialization
	void Start ()
	{

		Transform[] coinSpawnTransforms = new Transform[CoinSpawnPointsParent.transform.childCount];

		int i = 0;
		foreach (Transform t in CoinSpawnPointsParent.transform) {
			coinSpawnTransforms [i] = t;
			i++;
		}

		Shuffle (coinSpawnTransforms);

		// Clamps the count to the number of points and stores it back in the public field. With 12
		// points and 20 requested, 12 coins spawn.
		NumCoinsToSpawn = Mathf.Min (coinSpawnTransforms.Length, NumCoinsToSpawn);

		for (int j = 0; j < NumCoinsToSpawn; j++) {
			GameObject coin = Instantiate (CoinPrefab);
			coin.transform.parent = coinSpawnTransforms [j];
			coin.transform.localPosition = Vector3.zero;
		}

		// Diamonds are optional: without a parent, only coins are spawned.
		if (!DiamondSpawnPointsParent) {
			return;
		}

		Transform[] diamondSpawnTransforms = new Transform[DiamondSpawnPointsParent.transform.childCount];

		i = 0;
		foreach (Transform t in DiamondSpawnPointsParent.transform) {
			diamondSpawnTransforms [i] = t;
			i++;
		}

		Shuffle (diamondSpawnTransforms);

		NumDiamondsToSpawn = Mathf.Min (diamondSpawnTransforms.Length, NumDiamondsToSpawn);

		for (int j = 0; j < NumDiamondsToSpawn; j++) {
			GameObject diamond = Instantiate (DiamondPrefab);
			diamond.transform.parent = diamondSpawnTransforms [j];
			diamond.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Shuffles in place, Fisher–Yates style: slot i swaps with a random slot from i to n-1. With
	/// n=4 and i=1, Next(3) gives 0 to 2, so r is 1, 2 or 3.
	/// </summary>
	private static void Shuffle<T> (T[] array)
	{
		int n = array.Length;
		for (int i = 0; i < n; i++) {
			int r = i + _random.Next (n - i);
			T t = array [r];
			array [r] = array [i];
			array [i] = t;
		}
	}
}
