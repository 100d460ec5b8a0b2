// The options, credits, pilot select and select mode scenes.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void Options()
		{
			LoadEssentials();
		}

		static void Credits()
		{
			LoadEssentials();
		}

		static void PilotSelect()
		{
			LoadEssentials();
		}

		static void SelectMode()
		{
			LoadEssentials();
		}
	}
}
