/*
 * Checks that SortDocumentById orders documents by their Id alone: the same instance and a
 * separate document with an equal Id both compare as 0, and a document with a lower Id compares as
 * -1.
 */
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework.Service;
using Xunit;

namespace ClientControls.Tests
{
    public class DocumentSortTests
    {
        // The documents list sorts by this comparer (DocumentControl's CustomSort).
        [Fact]
        public void DocumentsWithTheSameIdCompareAsEqual()
        {
            var comparer = new SortDocumentById();
            var first = new Document { Id = 4 };

            Assert.Equal(0, comparer.Compare(first, first));
            Assert.Equal(0, comparer.Compare(first, new Document { Id = 4 }));
            Assert.Equal(-1, comparer.Compare(first, new Document { Id = 5 }));
        }
    }
}
