/*
 * Version 1.0.2 update step. In every custom layout it gives six named component kinds a
 * "showSpeechTimerColor" value of "true" when they lack one. Both component names and property
 * names are matched case-insensitively. A property that is already present, in any casing, is left
 * unchanged, so running the step again adds nothing.
 */
using CoCon.Framework;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.Models;
using LiteDB;
using System;
using System.Linq;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB102 : IUpdateLiteDB
    {
        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;

        public string Name { get; }
        public System.Version Version => new System.Version("1.0.2");

        public UpdateLiteDB102(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository)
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
                    // Example: on a page holding "speakerlist" and "CurrentSpeaker", only the
                    // first matches here. CurrentSpeaker receives the same property in the 1.0.3
                    // step.
                    foreach (var component in page.Components.Where(x =>
                    x.ComponentName.Equals("SpeakerList", StringComparison.InvariantCultureIgnoreCase)
                    || x.ComponentName.Equals("CurrentAgenda", StringComparison.InvariantCultureIgnoreCase)
                    || x.ComponentName.Equals("MeetingName", StringComparison.InvariantCultureIgnoreCase)
                    || x.ComponentName.Equals("VotingTimer", StringComparison.InvariantCultureIgnoreCase)
                    || x.ComponentName.Equals("GroupList", StringComparison.InvariantCultureIgnoreCase)
                    || x.ComponentName.Equals("SynopticForDiscussion", StringComparison.InvariantCultureIgnoreCase)))

                    {
                        // Existing values are kept, including ones set to "false".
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

                // Each custom layout is saved whether or not any component changed.
                _signageLayoutRepository.Update(layout);
            }
        }
    }
}
