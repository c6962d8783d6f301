// Replacement for small outside pieces: UnitySpineImporter.SkinController (keeps the chosen skin) and the in-game log Console that XMain adds. Stand-ins written from this project's callers.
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

/// <summary>The in-game log console (nothing is drawn).</summary>
public class Console : MonoBehaviour
{
}
