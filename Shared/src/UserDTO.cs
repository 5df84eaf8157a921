/*
 * User record implementing IUser with course, role, birth year and gender; Gender is serialized as
 * its enum name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Shared
{
    public class UserDTO :IUser
    {
        public int Id { get; set; }
        public int CourseId { get; set; }
        public int RoleId { get; set; }
        public int BirthYear { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public Gender Gender { get; set; }
    }
}
