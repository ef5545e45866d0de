// Stand-in for Unity's audio mixer (UnityEngine.Audio): not the real engine. It holds the values of
// its exposed parameters; a snapshot sets them; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        /// <summary>The exposed parameters and their values, as the mixer asset declares them.</summary>
        public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            if (!parameters.ContainsKey(name)) return false;
            parameters[name] = value;
            return true;
        }
        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer;
        /// <summary>The parameter values this snapshot holds.</summary>
        public readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>Moves the mixer to this snapshot's values (at once: nothing is heard in between).</summary>
        public void TransitionTo(float timeToReach)
        {
            foreach (var v in values) audioMixer.SetFloat(v.Key, v.Value);
        }
    }
}
