namespace CameraControlSimulation.Model
{
    /// <summary>
    /// What the ribbon sets for the next Apply: "TCP" or "UDP", the port, and the address an
    /// active TCP connection goes to.
    /// </summary>
    public class CameraSimulationSettings
    {
        public string ProtocolType { get; set; }
        public int IPPort { get; set; }
        public string IPAddress { get; set; }
    }
}
