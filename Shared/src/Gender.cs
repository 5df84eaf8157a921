/*
 * Gender choices; SelectGender is value zero, so it is the default.
 */
namespace Shared
{
    public enum Gender
    {
        SelectGender,
        Private,
        Female,
        Male,
        Other
    }
}
