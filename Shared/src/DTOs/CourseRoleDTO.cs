/*
 * Per-role course settings implementing ICourseRole: password rules, theory and CPR thresholds,
 * certificate duration, label and fee, with two flags computed from the counts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Shared.DTOs
{
    public class CourseRoleDTO : ICourseRole
    {
        public int Id { get; set; }
        public int CourseId { get; set; }
        /// <summary>
        /// The role is written and read as its enum name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RoleType Role { get; set; } = RoleType.Student;
        public bool HasPassword { get; set; }
        public int PasswordLength { get; set; }
        /// <summary>
        /// Derived and kept out of JSON: theory is required only when at least one theory question
        /// is set.
        /// </summary>
        [JsonIgnore]
        public bool TheoryIsRequired { get { return NumberOfTheoryQuestions > 0; } }
        public int NumberOfTheoryQuestions { get; set; }
        public int TheoryPassThresholdScore { get; set; }
        /// <summary>
        /// Also kept out of JSON: CPR is required if either minimum is above zero, so 30
        /// compressions with 0 ventilations still requires it.
        /// </summary>
        [JsonIgnore]
        public bool CprIsRequired { get { return CprMinimalCompressions > 0 || CprMinimalVentilations > 0; } }
        public int CprMinimalCompressions { get; set; }
        public int CprMinimalVentilations { get; set; }
        public int CprPracticalDurationMinutes { get; set; } = 1;
        public int CprPassThresholdScore { get; set; }
        public int CertificateDurationInMonths { get; set; } = 24;
        public string CertificateLabel { get; set; } = string.Empty;
        public int CertificateFee { get; set; }
        public bool IsActive { get; set; }
    }
}
