/*
 * Nests full VideoInput objects and adds ActiveInput, which the Data group lacks; BackupInput
 * stays an int.
 */
using System.Collections.Generic;

namespace CoCon.Video.Models
{
    public class VideoInputGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<VideoInput> Inputs { get; set; }
        public int ActiveInput { get; set; }
        public int BackupInput { get; set; }
    }
}
