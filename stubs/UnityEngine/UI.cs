// Stand-in for Unity's UI (UnityEngine.UI) and UnityEngine.EventSystems: the graphic components and
// fields the game sets. Nothing is drawn.
using System.Collections.Generic;
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? new RectTransform(); } }
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }


    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }
}
