// Stand-in for the Unity engine's mixer and UI text.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Dictionary<string, float>
    {
        public void SetFloat(string name, float value) => this[name] = value;
    }

    public class AudioMixerGroup
    {
        public AudioMixer audioMixer = new();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
