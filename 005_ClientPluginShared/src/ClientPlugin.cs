/*
 * Pairs a plug-in object with a numeric id and a selection flag.
 */
namespace ClientPluginShared
{
    public class ClientPlugin
    {
        public int Id { get; set; }

        public bool IsSelected { get; set; }

        public object PluginObject { get; set; }
    }
}
