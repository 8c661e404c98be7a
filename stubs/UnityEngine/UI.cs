// Stand-in for the Unity engine's UI (UnityEngine.UI): a Text holds its text and draws nothing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
