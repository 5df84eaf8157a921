namespace Shared
{
    public enum EventType
    {
        /// <summary>
        /// When user select the current course
        /// </summary>
        CourseSelected,
        /// <summary>
        /// When a user has signed privacy statement
        /// </summary>
        UserRegistered,
        /// <summary>
        /// When user select role, e.g. certified role as CPR instructor
        /// </summary>
        RoleSelected,

        VideoPlayed = 21,
        /// <summary>
        /// When user click start in theory test
        /// </summary>
        TheoryLearn = 3,
        QuestionCorrect,
        QuestionWrong,
        QuestionTimeOut,
        BypassTheory,
        TheoryFailed,
        TheoryPassed,

        SkillLearningOpened = 22,
        CprTraining = 10,
        ConnectToManikin,
        BypassCpr,
        CprFailed,
        CprPassed,
        BypassPayment,
        CertificatePaid,
        CertificateGenerated,
        PaymentRefunded = 20,
        CertificateNotFound = 18,
        CertificateValidated
    }
}
