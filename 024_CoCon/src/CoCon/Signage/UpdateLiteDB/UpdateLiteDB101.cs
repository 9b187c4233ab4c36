/*
 * Version 1.0.1 update step. In every custom layout it adds an "autoRotation" value of "true" to
 * each VotingIndividualResultList component that lacks one. Component and property names are
 * compared case-insensitively, so an existing value in any casing is kept as it is.
 */
using CoCon.Framework;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.Models;
using LiteDB;
using System;
using System.Linq;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB101 : IUpdateLiteDB
    {
        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;

        public string Name { get; }
        public System.Version Version => new System.Version("1.0.1");

        public UpdateLiteDB101(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository)
        {
            Name = repositoryName;
            _signageLayoutRepository = signageLayoutRepository;
        }

        public void UpdateLiteDB()
        {
            // Only layouts of type Custom are loaded; layouts of other types are left as they are.
            var defaultLayouts = _signageLayoutRepository.Find(x => x.Type == SignageLayoutType.Custom).ToList();

            foreach (var layout in defaultLayouts)
            {
                foreach (var page in layout.Pages)
                {
                    foreach (var component in page.Components.Where(x => x.ComponentName.Equals("VotingIndividualResultList", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // An existing autoRotation value is not changed, even if it is "false".
                        if (!component.PropertyValues.Any(x => x.PropertyName.Equals("autoRotation", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            component.PropertyValues.Add(new SignagePropertyValue
                            {
                                PropertyName = "autoRotation",
                                Value = "true"
                            });
                        }
                    }
                }

                // Every custom layout is written back, including those where nothing was added.
                _signageLayoutRepository.Update(layout);
            }
        }
    }
}
