/*
 * Version 1.0.4 update step. It adds a "showDelegateType" value of "true" to CurrentSpeaker and
 * SpeakerList components in every custom layout when that value is missing. Names are compared
 * case-insensitively, and each custom layout is written back afterwards.
 */
using CoCon.Framework;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.Models;
using LiteDB;
using System;
using System.Linq;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB104 : IUpdateLiteDB
    {
        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;

        public string Name { get; }
        public Version Version => new Version("1.0.4");

        public UpdateLiteDB104(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository)
        {
            Name = repositoryName;
            _signageLayoutRepository = signageLayoutRepository;
        }

        public void UpdateLiteDB()
        {
            var customLayouts = _signageLayoutRepository.Find(x => x.Type == SignageLayoutType.Custom).ToList();

            foreach (var layout in customLayouts)
            {
                foreach (var page in layout.Pages)
                {
                    // Only these two component kinds get the new property; the other components on
                    // the page are skipped.
                    foreach (var component in page.Components.Where(x =>
                    x.ComponentName.Equals("CurrentSpeaker", StringComparison.InvariantCultureIgnoreCase)
                    || x.ComponentName.Equals("SpeakerList", StringComparison.InvariantCultureIgnoreCase)))

                    {
                        // Example: a SpeakerList holding "ShowDelegateType" = "false" is left as
                        // it is, while one without the property gains "showDelegateType" = "true".
                        if (!component.PropertyValues.Any(x => x.PropertyName.Equals("showDelegateType", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            component.PropertyValues.Add(new SignagePropertyValue
                            {
                                PropertyName = "showDelegateType",
                                Value = "true"
                            });
                        }
                    }
                }

                // Every custom layout is updated, changed or not.
                _signageLayoutRepository.Update(layout);
            }
        }
    }
}
