// Stand-in for Unity's UnityEngine.UI Text and Button (Unity is not here).
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
