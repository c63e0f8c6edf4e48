// Stand-in for the host's event panel: each line is printed by the host.
using System;

namespace Api.Framework
{
    public static class EventClient
    {
        public static event Action<object, string> Event;

        public static void OnEvent(object sender, string text)
        {
            Event?.Invoke(sender, text);
        }
    }
}
