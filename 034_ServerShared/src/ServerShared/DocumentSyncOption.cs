/*
 * A data contract naming the document, page and scale to sync. The three-argument constructor
 * leaves DocId unset, so it is null unless assigned.
 */
using System.Runtime.Serialization;

namespace ServerShared
{
    [DataContract]
    public class DocumentSyncOption
    {
        [DataMember]
        public string Doc { get; set; }

        [DataMember]
        public string DocId { get; set; }

        [DataMember]
        public int Page { get; set; }

        [DataMember]
        public string Scale { get; set; }

        public DocumentSyncOption()
        {}

        public DocumentSyncOption(string doc, int page, string scale)
        {
            Doc = doc;
            Page = page;
            Scale = scale;
        }
    }
}
