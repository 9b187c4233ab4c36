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

    public static class NBBiometricsTemplateExtensions
    {
        /// <summary>
        /// The template's quality (0 to 100) in the bands the fingerprint views colour: below 40 bad,
        /// then good, very good from 60 and excellent from 80; 0 is no quality at all.
        /// </summary>
        public static NBBiometricsTemplateQuality GetQualityEnum(this QuasaVo.Biometrics.NBBiometricsTemplate template)
        {
            var quality = template.Quality;
            if (quality <= 0) return NBBiometricsTemplateQuality.None;
            if (quality < 40) return NBBiometricsTemplateQuality.BadQuality;
            if (quality < 60) return NBBiometricsTemplateQuality.GoodQuality;
            return quality < 80 ? NBBiometricsTemplateQuality.VeryGoodQuality : NBBiometricsTemplateQuality.ExcellentQuality;
        }
    }
}
