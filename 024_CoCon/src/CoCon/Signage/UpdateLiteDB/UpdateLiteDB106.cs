/*
 * Updates stored custom layouts so that the viewingOptions value of each SynopticForDiscussion or
 * SynopticForVoting component carries showLabel and showSeatId sub-values. It loads every Custom
 * layout into a list, edits the components' property values in memory and writes each layout back
 * with Update. Components that have no viewingOptions entry are left untouched. Name is whatever
 * the constructor is given, and Version reports 1.0.6.
 */
using System;
using System.Linq;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.Models;
using LiteDB;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB106 : IUpdateLiteDB
    {

        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;
        public string Name { get; }

        public Version Version { get => new Version("1.0.6"); }

        public UpdateLiteDB106(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository)
        {
            Name = repositoryName;
            _signageLayoutRepository = signageLayoutRepository;
        }
        public void UpdateLiteDB()
        {
            // ToList reads all Custom layouts before any Update call runs against the same
            // collection.
            foreach (SignageLayoutDetails signageLayoutDetails in _signageLayoutRepository.Find(x => x.Type == SignageLayoutType.Custom).ToList())
            {
                foreach (var page in signageLayoutDetails.Pages)
                {
                    foreach (var component in page.Components.Where(x => x.ComponentName.Equals("SynopticForDiscussion", StringComparison.InvariantCultureIgnoreCase) 
                                                                    || x.ComponentName.Equals("SynopticForVoting", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // SingleOrDefault returns null when there is no case-insensitive
                        // viewingOptions entry, and it throws if more than one entry matches.
                        SignagePropertyValue viewingOptions = component.PropertyValues.SingleOrDefault(x => x.PropertyName.Equals("viewingOptions", StringComparison.InvariantCultureIgnoreCase));
                        if (viewingOptions != null)
                        {
                            // showLabel is added as "false" only when no sub-value of that name
                            // exists, ignoring case, so running the step again adds nothing.
                            if (!viewingOptions.SubValues.Any(x => x.PropertyName.Equals("showLabel", StringComparison.InvariantCultureIgnoreCase)))
                            {
                                viewingOptions.SubValues.Add(new SignagePropertyValue() { PropertyName = "showLabel", Value = "false" });
                            }

                            // When showSeatId is missing, an existing showSeatNames entry is
                            // renamed and keeps its value. For example, showSeatNames "true"
                            // becomes showSeatId "true". Only when neither entry exists is
                            // showSeatId added as "false".
                            if (!viewingOptions.SubValues.Any(x => x.PropertyName.Equals("showSeatId", StringComparison.InvariantCultureIgnoreCase)))
                            {
                                SignagePropertyValue propertyRename = viewingOptions.SubValues.SingleOrDefault(x => x.PropertyName.Equals("showSeatNames", StringComparison.InvariantCultureIgnoreCase));
                                if (propertyRename != null)
                                {
                                    propertyRename.PropertyName = "showSeatId";
                                }
                                else
                                {
                                    viewingOptions.SubValues.Add(new SignagePropertyValue() { PropertyName = "showSeatId", Value = "false" });
                                }
                            }
                        }

                    }
                }
                // Each matched layout is written back, whether or not anything in it changed.
                _signageLayoutRepository.Update(signageLayoutDetails);
            }
        }
    }
}
