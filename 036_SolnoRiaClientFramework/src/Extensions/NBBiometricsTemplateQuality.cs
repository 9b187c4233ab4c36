namespace SolnoRia.ClientFramework.Extensions
{
    /// <summary>
    ///     Quasavo template quality.
    /// </summary>
    public enum NBBiometricsTemplateQuality : int
    {
        /// <summary>
        ///     No quality at all
        /// </summary>
        None = 0,

        /// <summary>
        ///     Bad quality
        /// </summary>
        BadQuality = 1,

        /// <summary>
        ///     Good quality
        /// </summary>
        GoodQuality = 2,

        /// <summary>
        ///     Very good quality
        /// </summary>
        VeryGoodQuality = 3,

        /// <summary>
        ///     Excellent quality
        /// </summary>
        ExcellentQuality = 4
    }
}
