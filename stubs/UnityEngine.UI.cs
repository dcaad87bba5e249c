// Stand-in for the engine's UI (UnityEngine.UI), which can't be had here: a Text keeps what it shows, and a
// Button calls what the scene wires to onClick when it is pressed. It draws nothing.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public Action onClick;
    }
}
