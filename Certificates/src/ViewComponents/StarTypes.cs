/*
 * Options for how stars are arranged, and whether they are regular or solid.
 */
namespace Certificates.ViewComponents
{
    public enum StarAlignment
    {
        Triangle
    }

    public enum StarType
    {
        Regular,
        Solid
    }
}
