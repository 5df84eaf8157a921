/*
 * Roles a course can certify; TestUser is the default value.
 */
namespace Shared
{
    public enum RoleType 
    {
        TestUser,
        CprInstructor,
        JuniorInstructor,
        Student
    }
}
