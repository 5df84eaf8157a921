/*
 * Holds one user's progress through a course role: consent, theory and CPR scores, training steps,
 * payment and certificate state. It also defines two EventArgs summaries that decide whether a
 * theory or practical test was passed. Progress is an ObservableObject, so most flags raise change
 * notifications through SetProperty; the auto-properties raise them only when code calls
 * RaisePropertyChanged, as the two score setters do. Newtonsoft.Json serializes it in opt-out
 * mode, so public properties are written unless they are marked JsonIgnore.
 */
using Certificates.Helpers;
using Newtonsoft.Json;
using System;
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace Certificates.Models
{
    public class TheoryTestSummary : EventArgs
    {
        public int ScoreThreshold { get; set; }
        public int Score { get; set; }
        /// <summary>
        /// Passing is inclusive: a score of 70 against a threshold of 70 passes.
        /// </summary>
        public bool HasPassed => Score >= ScoreThreshold;
    }
    public class PracticalTestSummary : EventArgs
    {
        public int CompressionsRequired { get; set; }
        public int  ScoreThreshold { get; set; }
        public int  VentilationsRequired { get; set; }
        public int Compressions { get; set; }
        public int  Ventilations { get; set; }
        public int Score { get; set; }

        /// <summary>
        /// All three limits must be met. For example, enough compressions and a high enough score
        /// still fail if there is one ventilation too few.
        /// </summary>
        public bool HasPassed => Compressions >= CompressionsRequired 
                            && Ventilations >= VentilationsRequired
                            && Score >= ScoreThreshold;
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Progress : ObservableObject
    {
        public int Id { get; set; }
        public int CourseLink { get; set; }
        public int RoleLink { get; set; }

        public bool HasProvidedConsent { get; set; }
        public int CurrentTheoryScore { get; set; }
        public int TheoryScore { get; set; }
        /// <summary>
        /// The latest attempt always replaces CurrentTheoryScore, but the best score changes only
        /// when the new score is strictly higher. It returns true only for a new best, so an equal
        /// score returns false.
        /// </summary>
        public bool SetTheoryScore(int score)
        {
            CurrentTheoryScore = score;
            RaisePropertyChanged(nameof(CurrentTheoryScore));
            if (score > TheoryScore)
            {
                TheoryScore = score;
                RaisePropertyChanged(nameof(TheoryScore));
                return true;
            }
            return false;
        }
        [JsonIgnore]
        private bool _hasPassedTheory;
        public bool HasPassedTheory { get => _hasPassedTheory; set => SetProperty(ref _hasPassedTheory, value); }

        [JsonIgnore]
        private bool _hasClickedELearning;
        public bool HasClickedELearning { get => _hasClickedELearning; set => SetProperty(ref _hasClickedELearning, value); }


        [JsonIgnore]
        private int _completedTrainingStep;
        public int CompletedTrainingStep { get => _completedTrainingStep; set => SetProperty(ref _completedTrainingStep, value); }

        [JsonIgnore]
        private bool _hasDoneSkillLearning;
        public bool HasDoneSkillLearning { get => _hasDoneSkillLearning; set => SetProperty(ref _hasDoneSkillLearning, value); }

        public int CurrentCprScore { get; set; }
        public int CurrentCprNumberOfCompressions { get; set; }
        public int CurrentCprNumberOfVentilations { get; set; }
        public int CprScore { get; set; }
        /// <summary>
        /// Same rule for CPR: with a best of 80, a new score of 75 sets the current score to 75,
        /// keeps 80 as the best and returns false.
        /// </summary>
        public bool SetCprScore(int score)
        {
            CurrentCprScore = score;
            RaisePropertyChanged(nameof(CurrentCprScore));
            if (score > CprScore)
            {
                CprScore = score;
                RaisePropertyChanged(nameof(CprScore));
                return true;
            }
            return false;
        }

        [JsonIgnore]
        public HintOfImprovement CprHintOrCompliment { get; internal set; } = HintOfImprovement.UnKnown;

        [JsonIgnore]
        private bool _hasPassedCpr;
        public bool HasPassedCpr
        { 
            get => _hasPassedCpr; 
            set 
            { 
                SetProperty(ref _hasPassedCpr, value);
                // The UTC timestamp is taken on every assignment, including false or an unchanged
                // value, because it runs whatever SetProperty does.
                CertificateStartDate = DateTime.UtcNow; 
            } 
        }
        public DateTime CertificateStartDate { get; set; }

        [JsonIgnore]
        private bool _hasApprovedUserDetails;
        public bool HasApprovedUserDetails { get => _hasApprovedUserDetails; set => SetProperty(ref _hasApprovedUserDetails, value); }

        /// <summary>
        /// A plain auto-property, so changing it raises no change notification.
        /// </summary>
        public bool CanGenerateCertificate { get; set; }

        [JsonIgnore]
        private bool _hasLocalCertificate;
        public bool HasLocalCertificate { get => _hasLocalCertificate; set => SetProperty(ref _hasLocalCertificate, value); }
        public string LocalCertificatePath { get; set; }

        [JsonIgnore]
        private bool _hasPreviewedCertificate;
        public bool HasPreviewedCertificate { get => _hasPreviewedCertificate; set => SetProperty(ref _hasPreviewedCertificate, value); }

        [JsonIgnore]
        private bool _hasAcceptedPreview;
        public bool HasAcceptedPreview { get => _hasAcceptedPreview; set => SetProperty(ref _hasAcceptedPreview, value); }

        [JsonIgnore]
        private bool _hasPaid;
        public bool HasPaid { get => _hasPaid; set => SetProperty(ref _hasPaid, value); }
        public int PaymentId { get; set; }
        public string PaymentPassword { get; set; }
        public string VippsPaymentId { get; set; }

        private bool _mightHasPaidOnline;
        /// <summary>
        /// The JSON name follows the property, not its differently named field. The payment view
        /// model sets this while it polls for payment confirmation, and its polling loop stops once
        /// this becomes false.
        /// </summary>
        public bool IsWaitingForPaymentConfirmation { get => _mightHasPaidOnline; set => SetProperty(ref _mightHasPaidOnline, value); }
        /// <summary>
        /// The payment view model treats true as a confirmed payment: it stops polling and sets
        /// HasPaid to match.
        /// </summary>
        public bool CanStoreHash { get; set; }

        [JsonIgnore]
        private bool _hasCertificate;
        public bool HasCertificate { get => _hasCertificate; set => SetProperty(ref _hasCertificate, value); }
        public string CertificatePath { get; set; }
        
        private bool _stillHasToShareCertificate = true;
        /// <summary>
        /// Starts as true for a new progress. A successful refund in the payment view model sets it
        /// to false.
        /// </summary>
        public bool StillHasToShareCertificate { get => _stillHasToShareCertificate; set => SetProperty(ref _stillHasToShareCertificate, value); }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string RolePassword { get; set; } = string.Empty;
    }
}
