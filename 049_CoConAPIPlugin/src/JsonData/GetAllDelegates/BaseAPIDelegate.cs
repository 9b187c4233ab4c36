/*
 * Builds the common flat view of a user for the delegate listing. The constructor copies identity,
 * login, address, contact and voting fields. The JsonProperty Order values 1 to 20 fix their
 * position in the serialized output, which leaves 21 for the fingerprint field that each subclass
 * declares. The subclasses differ only in how they render fingerprints.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System;
using Newtonsoft.Json;

namespace CoConAPIPlugin.JsonData.GetAllDelegates
{
    public abstract class BaseAPIDelegate
    {
        /// <summary>
        /// The Order value, not the declaration or assignment order, decides where each property
        /// appears. A new property numbered above 20 would come after the subclasses' fingerprint
        /// field.
        /// </summary>
        [JsonProperty(Order = 1)]
        public int Id { get; set; }

        [JsonProperty(Order = 2)]
        public string Name { get; set; }

        [JsonProperty(Order = 3)]
        public string MiddleName { get; set; }

        [JsonProperty(Order = 4)]
        public string FirstName { get; set; }

        [JsonProperty(Order = 5)]
        public string Title { get; set; }

        [JsonProperty(Order = 6)]
        public string BadgeNumber { get; set; }

        [JsonProperty(Order = 7)]
        public string UserName { get; set; }

        [JsonProperty(Order = 8)]
        public string Password { get; set; }

        [JsonProperty(Order = 9)]
        public string Street { get; set; }

        [JsonProperty(Order = 10)]
        public string StreetNumber { get; set; }

        [JsonProperty(Order = 11)]
        public string City { get; set; }

        [JsonProperty(Order = 12)]
        public string PostCode { get; set; }

        [JsonProperty(Order = 13)]
        public string Country { get; set; }

        [JsonProperty(Order = 14)]
        public string District { get; set; }

        [JsonProperty(Order = 15)]
        public string BirthDate { get; set; }

        [JsonProperty(Order = 16)]
        public string Email { get; set; }

        [JsonProperty(Order = 17)]
        public string PhoneNr { get; set; }
        
        [JsonProperty(Order = 18)]
        public bool VotingRight { get; set; }

        [JsonProperty(Order = 19)]
        public int VotingWeight { get; set; }

        [JsonProperty(Order = 20)]
        public string KeypadLoginCode { get; set; }

        /// <summary>
        /// Text fields such as Street, City and Email are copied as they are and stay null when
        /// missing. The fields handled below get explicit defaults instead.
        /// </summary>
        public BaseAPIDelegate(User user)
        {
            this.Id = user.Id;
            this.Name = user.Name;
            this.MiddleName = user.MiddleName;
            this.FirstName = user.FirstName;
            this.Title = user.Title;
            this.BadgeNumber = user.BadgeNumber;
            this.UserName = user.UserName;
            this.Password = user.Password;
            this.Street = user.Street;
            // StreetNumber is turned into a string, and an empty string stands in for null.
            this.StreetNumber = user.StreetNumber == null ? "" : user.StreetNumber.ToString();
            this.PostCode = user.PostCode;
            this.City = user.City;
            this.Country = user.Country;
            // The date is formatted as year-month-day with no time part, and a null date gives an
            // empty string.
            this.BirthDate = user.BirthDate == null ? "" : ((DateTime)user.BirthDate).ToString("yyyy-MM-dd");
            this.District = user.District;
            this.Email = user.Email;
            this.PhoneNr = user.PhoneNumber;
            // A missing voting right is treated as false.
            this.VotingRight = user.HaveVotingRight ?? false;
            // A null weight gives 0; if the source weight is fractional, the int cast drops the
            // fraction toward zero, so 2.7 becomes 2.
            this.VotingWeight = (int) (user.VotingWeight ?? 0);
            // A missing keypad code becomes an empty string.
            this.KeypadLoginCode = user.NumericKeypadData ?? "";
        }
    }
}
