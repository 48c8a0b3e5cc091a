using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The conveyor tracks of the sorting game. While running, a random piece of trash appears at the
/// start of one of the active tracks every SpawnInterval seconds, rides to the track's end and
/// falls towards the carriages, whose triggers sort it.
/// </summary>
public class TracksScript : MonoBehaviour
{
	private static TracksScript instance;

	public Transform[] Tracks;
	public Transform[] TrackEnds;
	public GameObject[] TrashPrefabs;
	public float Speed = 100.0f;
	public float FallSpeed = 300.0f;
	public float SpawnInterval = 2.0f;

	private int numberOfTracks;
	private readonly List<TrashScript> trash = new List<TrashScript>();
	private readonly List<int> trashTrack = new List<int>();

	public static TracksScript Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
	}

	public void SetTracks(int numberOfActiveTracks)
	{
		numberOfTracks = Mathf.Min(numberOfActiveTracks, Tracks.Length);
		CancelInvoke("SpawnTrash");
		InvokeRepeating("SpawnTrash", 0.0f, SpawnInterval);
	}

	public void StopTracks()
	{
		CancelInvoke("SpawnTrash");
		numberOfTracks = 0;
	}

	public void DissipateLeftTrash()
	{
		foreach (TrashScript piece in trash)
		{
			if (piece != null)
			{
				piece.RemoveTrash();
			}
		}
		trash.Clear();
		trashTrack.Clear();
		SortowniaScript.Instance.SwitchStateToNotStarded();
	}

	private void SpawnTrash()
	{
		if (numberOfTracks == 0)
		{
			return;
		}
		int track = Random.Range(0, numberOfTracks);
		int trashId = Random.Range(0, TrashPrefabs.Length);
		GameObject go = Instantiate(TrashPrefabs[trashId], Tracks[track].position, Quaternion.identity) as GameObject;
		TrashScript piece = go.GetComponent(typeof(TrashScript)) as TrashScript;
		piece.trashId = trashId;
		trash.Add(piece);
		trashTrack.Add(track);
	}

	void Update()
	{
		for (int i = trash.Count - 1; i >= 0; i--)
		{
			if (trash[i] == null)
			{
				trash.RemoveAt(i);
				trashTrack.RemoveAt(i);
				continue;
			}
			Transform piece = trash[i].transform;
			Vector3 end = TrackEnds[trashTrack[i]].position;
			if (piece.position.x != end.x)
			{
				piece.position = Vector3.MoveTowards(piece.position, new Vector3(end.x, piece.position.y, piece.position.z), Speed * Time.deltaTime);
			}
			else
			{
				piece.position += Vector3.down * FallSpeed * Time.deltaTime;
			}
		}
	}
}
