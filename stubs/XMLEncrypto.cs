// Stand-in for XMLEncrypto's XMLProperties: the script, its type and the hidden flags. No encryption or decoding.
using System;

namespace XMLEncrypto
{
    [Serializable]
    public class XMLProperties
    {
        public enum Hidden { FALSE, TRUE }
        public UnityEngine.Object Script;
        public bool Hide;
        public Hidden HideType;
        public Type Type { get; private set; }
        public void SetType(Type type) => Type = type;
    }
}
