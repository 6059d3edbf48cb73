// Stand-in for TouchScript, a plug-in that no registry serves: the scripts only import its
// namespace.
namespace TouchScript.Gestures
{
	public class TapGesture : UnityEngine.MonoBehaviour
	{
	}
}
