namespace CoCon.InterpreterApplication.Properties
{
    using System.IO;

    /// <summary>
    /// The interpreter application's resources: the ISO 639 languages the languages screen offers (IsoLanguages.json:
    /// English name, own name, ISO 639-1 and 639-2 codes).
    /// </summary>
    internal static class Resources
    {
        internal static string IsoLanguages
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("CoCon.InterpreterApplication.Properties.IsoLanguages.json"))
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
