/*
 * Updates stored custom signage layouts. Every SpeakerList component gains a speakerColumn
 * property and every RequestList component gains a requestColumn property, each set to "1", when
 * the property is missing. It loads all layouts whose Type is Custom, edits their pages in memory,
 * then writes each layout back with Update. Name is whatever the constructor is given, and Version
 * reports 1.0.5.
 */
using System;
using System.Linq;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.Models;
using LiteDB;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB105 : IUpdateLiteDB
    {
        
        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;
        public string Name { get; }

        public Version Version { get => new Version("1.0.5"); }

        public UpdateLiteDB105(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository)
        {
            Name = repositoryName;
            _signageLayoutRepository = signageLayoutRepository;
        }
        public void UpdateLiteDB()
        {
            // ToList reads every matching layout before any Update call is made on the same
            // collection.
            foreach (SignageLayoutDetails signageLayoutDetails in _signageLayoutRepository.Find(x => x.Type == SignageLayoutType.Custom).ToList())
            {
                foreach (var page in signageLayoutDetails.Pages)
                {                    
                    foreach (var component in page.Components.Where(x => x.ComponentName.Equals("SpeakerList", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // The name check ignores case, so an existing "SpeakerColumn" counts as
                        // present. Running the step a second time therefore adds no duplicate.
                        if (!component.PropertyValues.Any(x => x.PropertyName.Equals("speakerColumn", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            component.PropertyValues.Add(new SignagePropertyValue() { PropertyName = "speakerColumn", Value = "1" });
                        }
                    }

                    foreach (var component in page.Components.Where(x => x.ComponentName.Equals("RequestList", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // The same rule applies here: "requestColumn" is added with Value "1" only
                        // when no case-insensitive match exists.
                        if (!component.PropertyValues.Any(x => x.PropertyName.Equals("requestColumn", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            component.PropertyValues.Add(new SignagePropertyValue() { PropertyName = "requestColumn", Value = "1" });
                        }
                    }
                }
                // Each matched layout is written back, even when none of its components changed.
                _signageLayoutRepository.Update(signageLayoutDetails);
            }
        }
    }
}
