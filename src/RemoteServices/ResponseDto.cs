using System.Collections.Generic;

namespace NewBaron.RemoteServices
{
    /// <summary>
    /// The backer service's answer. On failure messages holds what to show, first message first;
    /// on a successful key, hasUnit and hasAbility tell which backer rewards the key grants.
    /// </summary>
    public class ResponseDto
    {
        public bool success;

        public List<string> messages = new List<string>();

        public bool hasUnit;

        public bool hasAbility;
    }
}
