namespace ns
{
    /// <summary>
    /// Namespaces of the WCF contracts.
    /// </summary>
    public static class ns_manager
    {
        /// <summary>
        /// The interpretation contracts' namespace: the one the clients' proxy (036) reads its
        /// interpretation data contracts from.
        /// </summary>
        public const string NS_CoCon = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models";
    }
}
