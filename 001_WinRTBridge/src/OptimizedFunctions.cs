// string[] functionStrings => 0: Update, 1: LateUpdate, 2: OnGUI, 3: FixedUpdate, 4:Start, 5:Awake

namespace WinRTBridge
{
	/// <summary>
	/// Index order is fixed: 0 Update, 1 LateUpdate, 2 OnGUI, 3 FixedUpdate, 4 Start, 5 Awake.
	/// </summary>
	internal static class OptimizedFunctions
	{
		internal static string[] functionStrings = new string[]
		{
			"Update",
			"LateUpdate",
			"OnGUI",
			"FixedUpdate",
			"Start",
			"Awake"
		};
	}
}
