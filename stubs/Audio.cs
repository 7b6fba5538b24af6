// A plain stand-in for the Unity engine's UnityEngine.Audio namespace, not the engine: the mixer keeps the
// values it is given, so the host can show them. No sound output.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}
