// Stand-in for Unity's UI components (UnityEngine.UI): a Text keeps its string and size, a Button is
// a component the host presses by calling the method that the button names.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Button : MonoBehaviour
    {
    }
}
