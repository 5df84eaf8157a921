/*
 * User model for Json.NET, which writes every public property unless it is marked ignored. The
 * derived DisplayName and BirthYear stay out of the JSON, and Gender is written as its enum name.
 * BirthDate and Gender notify bindings on change; the name properties do not.
 */
using System;
using Certificates.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Certificates.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    public class AppUser : ObservableObject, IUser
    {
        private DateTime? birthDate;
        private Gender gender;

        public int Id { get; set; }

        [JsonIgnore]
        public string DisplayName
        {
            get
            {
                // Null or empty parts are dropped, so "A", "", "B" gives "A B" with one space.
                var names = new List<String> { FirstName, MiddleName, LastName }
                    .Where(n => !string.IsNullOrEmpty(n));
                return string.Join(" ", names);
            }
        }

        [JsonIgnore]
        public int BirthYear
        {
            get => (birthDate.HasValue) ? birthDate.Value.Year : 0;
            // Only the year is kept; month and day are fixed at 15 June, and BirthYear reads 0
            // while no date is set.
            set => BirthDate = new DateTime(value, 6, 15); // Safe approximation
        }

        public DateTime? BirthDate
        {
            get => birthDate;
            set => SetProperty(ref birthDate, value);
        }

        public string FirstName { get; set; } = string.Empty;
        public string MiddleName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;

        [JsonConverter(typeof(StringEnumConverter))]
        public Gender Gender
        {
            get => gender;
            set => SetProperty(ref gender, value);
        }
    }
}
