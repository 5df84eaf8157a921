/*
 * Settings for one role within a course: theory question count and pass score, CPR duration,
 * minimum compressions and ventilations and pass score, plus certificate fee, label and months of
 * validity. TheoryIsRequired and CprIsRequired are only readable here.
 */
namespace Shared
{
    public interface ICourseRole
    {
        int Id { get; set; }
        int CourseId { get; set; }
        RoleType Role { get; set; }
        bool TheoryIsRequired { get; }
        int NumberOfTheoryQuestions { get; set; }
        int TheoryPassThresholdScore { get; set; }
        bool CprIsRequired { get; }
        int CprPracticalDurationMinutes { get; set; }
        int CprMinimalCompressions { get; set; }
        int CprMinimalVentilations { get; set; }
        int CprPassThresholdScore { get; set; }
        int CertificateFee { get; set; }
        string CertificateLabel { get; set; }
        int CertificateDurationInMonths { get; set; }
        bool IsActive { get; set; }

    }
}
