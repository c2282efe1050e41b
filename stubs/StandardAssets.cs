// Stand-ins for the space-ship thruster script (an empty component here) and the standard assets'
// cross-platform input, which reads 0 on every axis as no input device is here.
using UnityEngine;

public class SU_Thruster : MonoBehaviour
{
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name)
		{
			return 0;
		}
	}
}
