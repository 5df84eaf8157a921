/*
 * Read-only view of a user: id, birth year and gender.
 */
namespace Shared
{
    public interface IUser
    {
        int Id { get; }
        int BirthYear { get; }
        Gender Gender { get; }
    }
}
