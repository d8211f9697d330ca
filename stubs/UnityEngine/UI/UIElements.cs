// Stand-in for UnityEngine.UIElements: the scripts only import the namespace, so it holds nothing they can use.
namespace UnityEngine.UIElements
{
    internal static class Namespace { }
}
