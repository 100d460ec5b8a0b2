// The hangar and loadout scenes: the hangar's rows and frames, and the armory both share.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void Hangar()
		{
			LoadEssentials();
		}

		static void Loadout()
		{
			LoadEssentials();
		}
	}
}
