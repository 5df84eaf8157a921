/*
 * Progress states: failing or passing so far, then passed and stored locally or in cloud.
 */
namespace Shared
{
    public enum QualificationStatus
    {
       FailingSoFar, PassingSoFar, PassedStoredLocally, PassedStoredInCloud
    }
}
