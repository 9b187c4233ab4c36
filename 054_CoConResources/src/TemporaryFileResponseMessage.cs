/*
 * Streams a stored file as an OK response. On disposal it disposes the content and removes the
 * file from storage when the filename begins with "temp_". Other files stay stored.
 */
using System.Net;
using System.Net.Http;
using LiteDB;

namespace CoCon.Resources
{
    public class TemporaryFileResponseMessage : HttpResponseMessage
    {
        private readonly ILiteStorage<string> _storage;
        private readonly LiteFileInfo<string> _fileInfo;

        public TemporaryFileResponseMessage(ILiteStorage<string> storage, LiteFileInfo<string> fileInfo) : base(HttpStatusCode.OK)
        {
            _storage = storage;
            _fileInfo = fileInfo;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            Content.Dispose();
            
            // A null file info or a null filename skips deletion.
            if (_fileInfo?.Filename != null && _fileInfo.Filename.StartsWith("temp_"))
            {
                _storage.Delete(_fileInfo.Id);
            }
        }
    }
}
