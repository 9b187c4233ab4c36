/*
 * Plain name and integer version pair for one API module.
 */
namespace CoCon.Framework.Connection.Data
{
    public struct ApiModuleInfo
    {
        public string Name { get; set; }
        public int Version { get; set; }
    }
}
