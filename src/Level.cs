using UnityEngine;

/// <summary>
/// What the panels show of a level: its name, its description and how many pee drops it gives.
/// </summary>
public class Level : MonoBehaviour
{
	public string LevelName;
	public string LevelDesc;
	public int PeeDropCount;
}
