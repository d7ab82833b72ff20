// Stand-in for the CFInput touch-input asset: its keys are answered from the keyboard (Input).
namespace UnityEngine {
	public static class CFInput {
		public static bool GetKey (KeyCode key) => Input.GetKey (key);
		public static bool GetKeyDown (KeyCode key) => Input.GetKeyDown (key);
	}
}
