// Replacement for small outside pieces: UnitySpineImporter.SkinController (keeps the chosen skin) and the in-game log Console that XMain adds (keeps the lines it receives). Stand-ins written from this project's callers.
using System.Collections.Generic;
using UnityEngine;

namespace UnitySpineImporter
{
	public class SkinController : MonoBehaviour
	{
		public int activeSkinId;

		public void setSkin(int skinId)
		{
			activeSkinId = skinId;
		}
	}
}

/// <summary>The in-game log console: keeps the log lines it is given (nothing is drawn).</summary>
public class Console : MonoBehaviour
{
	public static readonly List<string> Lines = new List<string>();

	public static void Append(string line)
	{
		lock (Lines)
			Lines.Add(line);
	}
}
