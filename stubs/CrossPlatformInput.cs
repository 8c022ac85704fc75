// Stand-in for UnityStandardAssets.CrossPlatformInput: virtual axes that the host sets.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			float value;
			return _axes.TryGetValue(name, out value) ? value : 0f;
		}

		public static void SetAxis(string name, float value) { _axes[name] = value; }
	}
}
