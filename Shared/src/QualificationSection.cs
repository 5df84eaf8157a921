/*
 * Qualification sections: adult, child, or any other kind.
 */
namespace Shared
{
    public enum QualificationSection
    {
        Adult,
        Child,
        Other
    }
}
