/*
 * Course settings as one transfer object implementing ICourse: names and links, flags for cheating
 * and for the order of theory, CPR training and test, the currency and country, and an active
 * flag.
 */
using Shared.Enums;
using Shared.Payment;

namespace Shared.DTOs
{
    public class CourseDTO : ICourse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Organization { get; set; }
        public string PrivacyStatement { get; set; }
        public string LearningPortalLink { get; set; }
        public string SkillLearningLink { get; set; }
        public string YouTubeVideoId { get; set; }
        public string IntroVideoLink { get; set; }
        public bool AllowCheating { get; set; }
        public bool RequireTheoryBeforeCPR { get; set; }
        public bool RequireCprTrainingBeforeTest { get; set; }
        public Currency Currency { get; set; } 
        /// <summary>
        /// Nullable, so a course can carry no certificate file id at all.
        /// </summary>
        public int? CertificateFileId { get; set; }
        public bool IsActive { get; set; }
        public Country CourseCountry { get; set; }
    }
}
