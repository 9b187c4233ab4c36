using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// A JSON patch document for a NameplateLayoutData: the array of its operations ({op, path,
    /// value}).
    /// </summary>
    public class JsonPatchDocumentNameplateLayoutData : List<object>
    {
    }
}
