/*
 * Describes a component kind, stored in LiteDB with Name as its document id, together with an icon
 * resource id and its configurable properties.
 */
using System.Collections.Generic;
using LiteDB;

namespace CoCon.Signage.Models
{
    public class SignageComponent
    {
        public SignageComponent()
        {
        }

        [BsonId] public string Name { get; set; }
        public string IconResourceId { get; set; }

        public List<SignageComponentProperty> Properties { get; set; }
    }
}
