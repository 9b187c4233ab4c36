/*
 * Represents one voting option: an id, a multilingual name and description, and stat, col, abs and
 * pct, which start at zero or empty.
 */
using System;
using System.Collections.Generic;

using SolnoRia.DataAccess;

namespace prideren.src.Data
{
    public class VotingOptionData
    {
        public string id { get; set; }
        public MultiLingualString nam { get; set; }
        public MultiLingualString des { get; set; }

        public int stat { get; set; }
        public string col { get; set; }
        public int abs { get; set; }
        public double pct { get; set; }

        public VotingOptionData()
        {
            this.id = "";
            this.nam = new MultiLingualString();
            this.des = new MultiLingualString();

            this.stat = 0;
            this.col = "";
            this.abs = 0;
            this.pct = 0.0f;
        }

        public VotingOptionData(VotingOption option, int totalOptionCount)
        {
            // OptionChoice is zero-based, so choice 0 becomes id "1", and a null choice also gives
            // "1".
            this.id = (option.OptionChoice.GetValueOrDefault() + 1).ToString();

            // With no Description, VotingChoiceFactory builds the label from the option count and
            // the choice; nam and des get the same text.
            String str = string.IsNullOrEmpty(option.Description) == true ? SolnoRia.VotingChoiceFactory.GetOptionChoice(totalOptionCount, option.OptionChoice.GetValueOrDefault()) : option.Description;
            this.des = new MultiLingualString(str); 
            this.nam = new MultiLingualString(str);         

            this.stat = 0;
            // col drops characters 1 and 2 of Name, so "ABCDE" gives "ADE"; Name must have at
            // least three characters.
            this.col = option.Name.Substring(0,1) + option.Name.Substring(3);
            this.abs = 0;
            this.pct = 0.0f;
        }
    } // class VotingOptionData
}
