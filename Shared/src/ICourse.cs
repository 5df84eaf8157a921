/*
 * Settings for one course: names and content links, flags for whether theory must come before CPR
 * and CPR training before the test, an optional certificate file, currency, country, and cheating
 * and active switches, all readable and writable.
 */
using Shared.Payment;
using Shared.Enums;

namespace Shared
{
    public interface ICourse
    {
        int Id { get; set; }
        string Name { get; set; }
        string Organization { get; set; }
        string PrivacyStatement { get; set; }
        string LearningPortalLink { get; set; }
        string SkillLearningLink { get; set; }
        string YouTubeVideoId { get; set; }
        string IntroVideoLink { get; set; }
        bool RequireTheoryBeforeCPR { get; set; }
        bool RequireCprTrainingBeforeTest { get; set; }
        int? CertificateFileId { get; set; }
        Currency Currency { get; set; }
        Country CourseCountry { get; set; }
        bool AllowCheating { get; set; }
        bool IsActive { get; set; }
        
    }
}
