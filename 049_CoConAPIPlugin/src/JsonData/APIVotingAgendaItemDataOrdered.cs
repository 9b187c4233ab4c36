/*
 * Redeclares the text fields with new and adds option and child lists. Values set through this
 * type therefore leave the same-named base properties untouched; ChangeOrder fills these copies.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    public class APIVotingAgendaItemDataOrdered : APIAgendaItemData
    {
        public new string Id { get; set; }
        public new string Title { get; set; }
        public new string Description { get; set; }
        public new string Type { get; set; }
        public new string State { get; set; }
        public List<APIVotingOptionData> VotingOptions { get; set; }
        public List<APIAgendaItemData> Children { get; set; }
    }
}
