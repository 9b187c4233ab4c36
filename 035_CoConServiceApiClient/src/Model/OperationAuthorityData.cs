namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// One JSON patch operation on an AuthorityData, e.g. op "replace", path "/badgeNumber".
    /// </summary>
    public class OperationAuthorityData
    {
        public object Value { get; set; }

        public string Path { get; set; }

        public string Op { get; set; }

        public string From { get; set; }
    }
}
