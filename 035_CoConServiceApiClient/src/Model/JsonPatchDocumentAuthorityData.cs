using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// A JSON patch document for an AuthorityData: the array of its operations.
    /// </summary>
    public class JsonPatchDocumentAuthorityData : List<OperationAuthorityData>
    {
        public JsonPatchDocumentAuthorityData(IEnumerable<OperationAuthorityData> operations) : base(operations)
        {
        }
    }
}
