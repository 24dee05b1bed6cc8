// Stand-in for the Unity engine's UI and event system: not the engine, only the members that the
// scripts in src/ call. Nothing is drawn and no pointer event is sent.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
            ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour
    {
    }

    public class Physics2DRaycaster : MonoBehaviour
    {
        public int eventMask = -1;
    }
}
