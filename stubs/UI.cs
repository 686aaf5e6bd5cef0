// Stand-in for UnityEngine.UI (not Unity's code): the games name the namespace and use none of it;
// one type makes the namespace exist for them.
namespace UnityEngine.UI
{
    public class Image : Component
    {
    }
}
