/*
 * Version 1.0.3 update step. It adds "showSpeechTimerColor" with value "true" to every
 * CurrentSpeaker component in custom layouts that lacks it, the same property the 1.0.2 step gave
 * to six other component kinds. Names are matched case-insensitively, and each custom layout is
 * then saved.
 */
using CoCon.Framework;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.Models;
using LiteDB;
using System;
using System.Linq;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB103 : IUpdateLiteDB
    {
        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;

        public string Name { get; }
        public Version Version => new Version("1.0.3");

        public UpdateLiteDB103(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository)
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
                    // The comparison ignores case, so "currentspeaker" also matches.
                    foreach (var component in page.Components.Where(x => x.ComponentName.Equals("CurrentSpeaker", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // A value already present, whatever its casing or content, is left
                        // untouched.
                        if (!component.PropertyValues.Any(x => x.PropertyName.Equals("showSpeechTimerColor", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            component.PropertyValues.Add(new SignagePropertyValue
                            {
                                PropertyName = "showSpeechTimerColor",
                                Value = "true"
                            });
                        }
                    }
                }

                // Saved even when no CurrentSpeaker component needed the property.
                _signageLayoutRepository.Update(layout);
            }
        }
    }
}
