/*
 * Plain holder pairing a name with a connected flag; its setters raise no change notifications.
 */
namespace CoCon.Client.Framework.Caliburn.Shell
{
    public class ConnectionViewModel
    {
        public string Name { get; set; }
        public bool IsConnected { get; set; }
    }
}
