namespace SolnoRia.ClientFramework.Extensions
{
    public static class StringExtensions
    {
        /// <summary>The number the text holds; null where it holds none.</summary>
        public static int? ParseToNullableInt(this string value)
        {
            return int.TryParse(value, out var number) ? number : (int?)null;
        }
    }
}
