/*
 * Data shape returned when listing stored resources, holding each stored file's id, name, media
 * type, size and upload time.
 */
using System;

namespace CoCon.Resources.Models
{
    public class ResourceInfo
    {
        public string Id { get; set; }
        public string Filename { get; set; }
        public string MimeType { get; set; }
        public long Length { get; set; }
        public DateTime UploadDate { get; set; }
    }
}
