// Stand-in for Unity's UI (UnityEngine.UI), which can't be had here: images, labels and buttons,
// with nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour { }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            // Called from code, it runs the listeners whatever the button's state.
            public void Invoke()
            {
                foreach (var listener in listeners)
                    listener();
            }
        }
    }
}
