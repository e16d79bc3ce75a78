// Stand-in for Unity's uGUI namespace (UnityEngine.UI): a script imports it and uses none of its types.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
