// Stand-in for the Unity engine's UnityEngine.UI, not the engine: controls that hold their state
// and raise their events; the host draws and presses them.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : MonoBehaviour
    {
        string current = "";
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        /// <summary>
        /// Raises onValueChanged whenever the text changes, also when code sets it.
        /// </summary>
        public string text
        {
            get { return current; }
            set
            {
                if (current == value)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
