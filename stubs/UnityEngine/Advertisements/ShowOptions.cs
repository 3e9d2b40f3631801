// Stand-in for the Unity Ads show options.
using System;

namespace UnityEngine.Advertisements {
	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}
}
