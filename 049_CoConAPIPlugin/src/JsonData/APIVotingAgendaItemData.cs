/*
 * Builds a voting agenda item for output. The base constructor fills the common fields, and each
 * voting option becomes an APIVotingOptionData; the list is empty when the item has no options.
 * ChangeOrder copies the same values into an APIVotingAgendaItemDataOrdered.
 */
using SolnoRia.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    public class APIVotingAgendaItemData : APIAgendaItemData
    {
        public List<APIVotingOptionData> VotingOptions { get; set; }

        public APIVotingAgendaItemData(VotingAgendaItem voting) : base((AgendaItem)voting)
        {
            this.VotingOptions = new List<APIVotingOptionData>();
            if (voting.VotingOptions != null)
            {
                foreach (VotingOption o in voting.VotingOptions.ToList())
                {
                    APIVotingOptionData d = new APIVotingOptionData(o);
                    this.VotingOptions.Add(d);
                }
            }
        }

        /// <summary>
        /// VotingOptions and Children are passed by reference, not copied, so a change to either
        /// list in the result also shows in this object. IdInDb is set on the base property,
        /// because the ordered type does not redeclare it.
        /// </summary>
        public APIVotingAgendaItemDataOrdered ChangeOrder()
        {
            return new APIVotingAgendaItemDataOrdered
            {
                Id = base.Id,
                Title = base.Title,
                Description = base.Description,
                Type = base.Type,
                State = base.State,
                IdInDb = base.IdInDb, 
                VotingOptions = VotingOptions,
                Children = base.Children
            };
        }
    }
}
