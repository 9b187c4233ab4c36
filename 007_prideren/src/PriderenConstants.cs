namespace prideren.src.Common
{
    /// <summary>
    /// The sender and receiver types of a packet header that a request addresses to the central unit with
    /// (PRIDERENPacketHeader's defaults TxType "O", RxType "C").
    /// </summary>
    public static class PriderenConstants
    {
        public const string AckTypeOblige_O = "O";
        public const string SequenceTypeCheck_C = "C";
    }
}
