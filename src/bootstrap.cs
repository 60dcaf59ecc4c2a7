/*
 * Loads the scene named main as soon as this object starts.
 */
using UnityEngine;

public class bootstrap : MonoBehaviour
{
	void Start()
	{
		Application.LoadLevel("main");
	}

	void Update()
	{
	}
}
