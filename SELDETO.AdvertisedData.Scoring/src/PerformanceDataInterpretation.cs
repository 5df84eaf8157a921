/*
 * Turns raw CPR performance counts and score reductions into compression, ventilation and combined
 * scores and compares the combined score with a threshold. Everything is computed once in the
 * constructor, in a fixed order. First the session type is resolved from the counts when the
 * context asks for that. Then the reductions are filtered to those relevant for that session type,
 * and the filtered copy drives both the scores and the exposed reduction properties. After that
 * the threshold check runs, and finally the hint resolvers receive the finished instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.BusinessLogic;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.CustomMath;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

#nullable enable
namespace SELDETO.AdvertisedData.Scoring
{
    public class PerformanceDataInterpretation : IPerformanceDataInterpretation
    {
        private const float MAXIMUM_SCORE = ScoringConstants.MAXIMUM_SCORE;

        /// <summary>
        /// Counts derived from the unfiltered facts, such as complete releases and too-much-volume
        /// percentages.
        /// </summary>
        private readonly DerivedPerformanceData _derived;
        private PerformanceData _facts = null!; // will be properly initialized in SetFacts
        
        /// <summary>
        /// Copy of the facts in which reductions not relevant to the resolved session type are
        /// zeroed; scores and reduction properties read this, not the raw facts.
        /// </summary>
        private readonly PerformanceData _relevantData;

        /// <summary>
        /// The initializer value is always replaced at the end of the constructor.
        /// </summary>
        public HintOfImprovement HintOrCompliment { get; } = HintOfImprovement.UnKnown;

        /// <summary>
        /// Order matters: facts must be set before SetScoringContext, because resolving the session
        /// type reads the counts. The relevant data must exist before the scores, which read it
        /// through ApplyReduction. Both part scores must exist before SeldetoScore, and the
        /// threshold before the comparison. The hint resolvers get this instance last, once every
        /// property is populated.
        /// </summary>
        public PerformanceDataInterpretation(PerformanceData facts, ScoringContext scoringContext)
        {
            SetFacts(facts);
            _derived = new DerivedPerformanceData(facts);
            SetScoringContext(scoringContext);
            RelevantReductions = GetRelevantReductions(ScoringContext);

            _relevantData = GetRelevantData();

            CompressionScore = CalculateCompressionScore();
            VentilationScore = CalculateVentilationScore();
            SeldetoScore = GetSeldetoScore();
            
            ScoreThreshold = ScoreThresHoldResolver.GetScoreThresHold(ScoringContext);
            ScoreIsEqualOrHigherThanThreshold = CheckIfScoreIsHigherThanThreshold();

            HintOrCompliment = HintResolver.GetHintOrCompliment(this);
            BiggestFlaw = HintResolver.GetBiggestFlaw(this);
        }

        private List<Reduction> GetRelevantReductions(ScoringContext scoringContext)
        {
            return ReductionManager.GetRelevantReductions(scoringContext, _facts);
        }

        public List<Reduction> RelevantReductions { get; }

        public ScoringContext ScoringContext { get; private set; }

        public bool ScoreIsEqualOrHigherThanThreshold { get; }

        public float ScoreThreshold { get; }


        public int Compressions => _facts.Compressions;
        public int CompressionsWithAdequateDepth => _facts.CompressionsWithAdequateDepth;
        public int CompressionsWithLeaning => _facts.CompressionsWithLeaning;
        public int Ventilations => _facts.Ventilations;
        public int VentilationsAdequateVolume => _facts.VentilationsWithAdequateVolume;

        /// <summary>
        /// Reduction properties read the filtered copy, so a reduction outside the session type
        /// reports 0. A null value also becomes 0 before rounding.
        /// </summary>
        public int CompressionDepth => RoundedValueOrDefault(p => p.CompressionDepth);

        public int DepthScoreReduction => RoundedValueOrDefault(p => p.DepthScoreReduction);

        public int IncompleteReleaseScoreReduction => RoundedValueOrDefault(p => p.IncompleteReleaseScoreReduction);

        public int CompressionRate => RoundedValueOrDefault(p => p.CompressionRate);

        public int TooHighCompressionRateScoreReduction => RoundedValueOrDefault(p => p.TooHighCompressionRateScoreReduction);

        public int TooLowCompressionRateScoreReduction => RoundedValueOrDefault(p => p.TooLowCompressionRateScoreReduction);

        public int PerSetCompressionsScoreReduction => RoundedValueOrDefault(p => p.PerSetCompressionsScoreReduction);

        public int PerSetVentilationsScoreReduction => RoundedValueOrDefault(p => p.PerSetVentilationScoreReduction);

        public int PreVentsTooFewScoreReduction => RoundedValueOrDefault(p => p.PreVentsTooFewScoreReduction);

        public int PreVentsTooManyScoreReduction => RoundedValueOrDefault(p => p.PreVentsTooManyScoreReduction);

        public int ExcessiveVentilationVolumeScoreReduction => RoundedValueOrDefault(p => p.ExcessiveVentilationVolumeScoreReduction);

        public int FlowFractionScoreReduction => RoundedValueOrDefault(p => p.FlowFractionScoreReduction);

        public int PercentNoFlowTime => RoundedValueOrDefault(p => p.PercentNoFlowTime);

        public float CompressionScore { get; }

        public float VentilationScore { get; }

        /// <summary>
        /// Unlike the properties above, these come from the unfiltered facts through the derived
        /// data.
        /// </summary>
        public int CompressionsWithCompleteRelease => _derived.CompressionsWithCompleteRelease;

        public int VentilationsTooMuchVolume => _derived.VentilationsTooMuchVolume;

        public int PercentCompleteReleased => _derived.PercentCompleteReleased;

        public int PercentAdequateDepth => _derived.PercentAdequateDepth;

        public int PercentAdequateVolume => _derived.PercentAdequateVolume;

        public int PercentTooMuchVolume => _derived.PercentTooMuchVolume;

        public float SeldetoScore { get; }
        public HintOfImprovement? BiggestFlaw { get; }

        /// <summary>
        /// Uses the resolved session type, not the one originally passed in.
        /// </summary>
        public bool AnyActivity => _facts.AnyActivity(ScoringContext.SessionType);
        
        /// <summary>
        /// For a live session scored on both compressions and ventilations, a session with only one
        /// kind of activity that is still short is judged on that part alone. For example, 20
        /// compressions with no ventilations compares CompressionScore with the threshold. At 31
        /// compressions, or once any ventilation exists, the combined score is used.
        /// </summary>
        private bool CheckIfScoreIsHigherThanThreshold()
        {
            if (ScoringContext.IsLive && ScoringContext.BothCompressionsAndVentilationsAreRelevant)
            {
                var anyCompressionsButLessThanThirtyTwo = anyCompressions && Compressions <= 30;
                var anyVentilationsButNotEnough = anyVentilations && Ventilations <= 2;

                if (!anyVentilations && anyCompressionsButLessThanThirtyTwo)
                {
                    return CompressionScore >= ScoreThreshold;
                }

                if (!anyCompressions && anyVentilationsButNotEnough)
                {
                    return VentilationScore >= ScoreThreshold;
                }
            }

            return SeldetoScore >= ScoreThreshold;
        }

        private void SetFacts(PerformanceData facts)
        {
            _facts = facts ?? throw new ArgumentNullException(nameof(facts));
        }

        /// <summary>
        /// A context asking for the session type to be determined is replaced by a copy carrying
        /// the type resolved from the counts. Profile, mode, threshold and context type are kept,
        /// and null is passed as the last argument.
        /// </summary>
        private void SetScoringContext(ScoringContext? scoringContext)
        {
            if (scoringContext == null)
            {
                throw new ArgumentNullException(nameof(scoringContext));
            }

            if (scoringContext.SessionType == SessionType.DetermineBasedOnCompressionAndVentilations)
            {
                var actualSessionType = GetRelevantSessionType();
                ScoringContext = new ScoringContext(scoringContext.Profile, scoringContext.SessionMode, actualSessionType, scoringContext.SettingsScoreThreshold, scoringContext.ScoringContextType, null);
            }
            else
            {
                ScoringContext = scoringContext;
            }
        }

        /// <summary>
        /// The ventilation minimum is tested first, so a session meeting neither minimum is treated
        /// as compressions-only. The ratios use integer division, so 45 compressions and 4
        /// ventilations give 11 before comparison with the focus factor.
        /// </summary>
        private SessionType GetRelevantSessionType()
        {
            var anyCompressions = Compressions >= RequirementConstants.MINIMAL_AMOUNT_OF_COMPRESSIONS_REQUIRED_IN_CPR_SCORE;

            if (Ventilations < RequirementConstants.MINIMAL_AMOUNT_OF_VENTILATIONS_REQUIRED_IN_CPR_SCORE)
            {
                return SessionType.CompressionsOnly;
            }

            if (!anyCompressions)
            {
                return SessionType.VentilationsOnly;
            }

            if (Compressions / Ventilations > ScoringConstants.COMPRESSIONS_VS_VENTILATIONS_FOCUS_FACTOR)
            {
                return SessionType.CompressionsOnly;
            }

            if (Ventilations / Compressions > ScoringConstants.VENTILATIONS_VS_COMPRESSIONS_FOCUS_FACTOR)
            {
                return SessionType.VentilationsOnly;
            }

            // Both kinds of activity are present and balanced enough to score as 30:2.
            return SessionType.ThirtyTwo;
        }

        /// <param name="aggregationContext">
        /// If you pass this in, you know the session context already in this aggregation, and it doesn't need to be determined by compressions and ventilations.
        /// If you don't pass it in, we determine, based on compressions and ventilations any of 30:2/only compressions/only ventilations session context
        /// Any of these context requirement will set the decisions about which reductions are 'relevant'
        /// If 'GetRelevantReductions(currentContext) = { }', it means 30:2 was asked for, but there actually is only: compressions/only ventilations/unknown activity
        /// If 'GetRelevantReductions(currentContext) = { none of compression or ventilation based reductions }', it means compressions only was requested, bvut there are only ventilations/unknown activity
        /// etc.
        /// </param>
        public PerformanceData GetRelevantData(ScoringContext? aggregationContext = null)
        {
            // Passing another context filters the same facts for that context without changing
            // this instance's state.
            var currentContext = aggregationContext ?? ScoringContext;

            var relevantReductions = GetRelevantReductions(currentContext);

            // The copy keeps every count; only the reduction fields below are overwritten.
            var relevantFacts = _facts.Copy();

            float RelevantReductionOrZero(Reduction reduction)
            {
                if (!relevantReductions.Contains(reduction))
                {
                    return 0f;
                }

                // The reduction value is computed from the raw facts, not from the copy being
                // filled.
                var value = MatchHintsAndReductions.GetReductorForReduction(reduction).Invoke(_facts);
                return value.HasValue ? value.Value : 0;
            }

            relevantFacts.IncompleteReleaseScoreReduction = RelevantReductionOrZero(Reduction.IncompleteCompressionRelease);
            relevantFacts.DepthScoreReduction = RelevantReductionOrZero(Reduction.CompressionDepth);
            relevantFacts.FlowFractionScoreReduction = RelevantReductionOrZero(Reduction.FlowFraction);
            relevantFacts.ExcessiveVentilationVolumeScoreReduction = RelevantReductionOrZero(Reduction.ExcessiveVentilationVolume);
            relevantFacts.PerSetCompressionsScoreReduction = RelevantReductionOrZero(Reduction.CompressionsPerSet);
            relevantFacts.PerSetVentilationScoreReduction = RelevantReductionOrZero(Reduction.VentilationsPerSet);
            relevantFacts.PreVentsTooFewScoreReduction = RelevantReductionOrZero(Reduction.TooFewPreVentilations);
            relevantFacts.PreVentsTooManyScoreReduction = RelevantReductionOrZero(Reduction.TooManyPreVentilations);
            relevantFacts.TooHighCompressionRateScoreReduction = RelevantReductionOrZero(Reduction.CompressionRateTooHigh);
            relevantFacts.TooLowCompressionRateScoreReduction = RelevantReductionOrZero(Reduction.CompressionRateTooLow);

            return relevantFacts;
        }

        /// <summary>
        /// Null becomes 0 before rounding, so a missing reading and a zero reading look the same.
        /// </summary>
        private int RoundedValueOrDefault(Func<PerformanceData, float?> selectedProperty)
        {
            return Rounding.RoundToInt(selectedProperty(_relevantData).GetValueOrDefault());
        }

        /// <summary>
        /// Returns the stored instance itself, not the filtered copy.
        /// </summary>
        public PerformanceData GetFacts()
        {
            return _facts;
        }

        /// <param name="decimals">Maximal number of decimals to use. Use 0 if there are no decimals</param>
        public ScoreLevel DetermineSeldetoScoreLevel(int decimals)
        {
            // Math.Round uses midpoint-to-even by default, so with 0 decimals 88.5 becomes 88. The
            // perfect check runs first, so a score meeting both limits is Perfect.
            var score = Math.Round(SeldetoScore, decimals);

            if (score >= ScoringConstants.PERFECT_SCORE_THRESHOLD)
            {
                return ScoreLevel.Perfect;
            }

            if (score >= ScoreThreshold)
            {
                return ScoreLevel.Good;
            }

            return ScoreLevel.BelowThreshold;
        }
        
        /// <summary>
        /// Any positive count counts here, unlike the minimum-based check used to resolve the
        /// session type.
        /// </summary>
        private bool anyCompressions => Compressions > 0;
        private bool anyVentilations => Ventilations > 0;

        /// <summary>
        /// The default branch covers 30:2 and any other type. A request to determine the type from
        /// the counts has already been replaced in SetScoringContext.
        /// </summary>
        private float GetSeldetoScore()
        {
            switch (ScoringContext.SessionType)
            {
                case SessionType.CompressionsOnly:
                    return CompressionScore;
                case SessionType.VentilationsOnly:
                    return VentilationScore;
                default:
                    return CprScoreCalculator.GetNaiveCprScore(CompressionScore, VentilationScore);
            }
        }

        /// <summary>
        /// No compressions yields 0 rather than a full score. Each relevant reduction then scales
        /// the running score in turn.
        /// </summary>
        private float CalculateCompressionScore()
        {
            if (!anyCompressions)
            {
                return 0;
            }

            var compressionScore = MAXIMUM_SCORE;

            void ApplyReductionToCompressionScore(Reduction reduction)
            {
                compressionScore = ApplyReduction(reduction, compressionScore);
            }

            ApplyReductionToCompressionScore(Reduction.CompressionDepth);
            ApplyReductionToCompressionScore(Reduction.CompressionRateTooHigh);
            ApplyReductionToCompressionScore(Reduction.CompressionRateTooLow);
            ApplyReductionToCompressionScore(Reduction.IncompleteCompressionRelease);
            ApplyReductionToCompressionScore(Reduction.CompressionsPerSet);
            ApplyReductionToCompressionScore(Reduction.FlowFraction);

            return Clip(compressionScore);
        }

        /// <summary>
        /// Mirrors the compression score for the four ventilation reductions; no ventilations
        /// yields 0.
        /// </summary>
        private float CalculateVentilationScore()
        {
            if (!anyVentilations)
            {
                return 0;
            }

            var ventilationScore = MAXIMUM_SCORE;

            void ApplyReductionToVentilationScore(Reduction reduction)
            {
                ventilationScore = ApplyReduction(reduction, ventilationScore);
            }
            
            ApplyReductionToVentilationScore(Reduction.ExcessiveVentilationVolume);
            ApplyReductionToVentilationScore(Reduction.VentilationsPerSet);
            ApplyReductionToVentilationScore(Reduction.TooFewPreVentilations);
            ApplyReductionToVentilationScore(Reduction.TooManyPreVentilations);

            return Clip(ventilationScore);
        }

        /// <summary>
        /// Reductions compound multiplicatively rather than subtracting. With a maximum of 100,
        /// reductions of 20 then 10 give 100 × 0.8 × 0.9 = 72, not 70. The reductor is invoked on
        /// the filtered copy. A null amount leaves the score unchanged.
        /// </summary>
        private float ApplyReduction(Reduction reduction, float score)
        {
            var reductionAmount = MatchHintsAndReductions.GetReductorForReduction(reduction).Invoke(_relevantData);

            if (reductionAmount != null)
            {
                score *= (MAXIMUM_SCORE - reductionAmount.Value) / MAXIMUM_SCORE;
            }

            return score;
        }

        /// <summary>
        /// Bounds the final score to the range from 0 to the maximum, because a reduction larger
        /// than the maximum makes the scaling factor negative.
        /// </summary>
        private static float Clip(float score)
        {
            if (score < 0)
            {
                return 0;
            }

            return score > MAXIMUM_SCORE ? MAXIMUM_SCORE : score;
        }
    }
}
