/*
 * Chooses improvement hints from a PerformanceDataInterpretation. Each relevant reduction is
 * mapped to a hint through MatchHintsAndReductions. Reductions with positive values are kept and
 * ranked from largest to smallest. GetRelevantHintsOfImprovementDesc then turns that ranking into
 * flaws, a Good compliment or UnKnown, depending on activity and whether the score meets its
 * threshold. GetHintOrCompliment and GetBiggestFlaw are the single-result entry points built on
 * top of it.
 */
namespace SELDETO.AdvertisedData.Scoring.Feedback {
    using System.Collections.Generic;
    using System.Linq;
    using BusinessLogic;
    using Context;

    public static class HintResolver {
        /// <summary>
        /// The pairs are listed in both directions, so looking up either member of a pair returns
        /// the other.
        /// </summary>
        static readonly Dictionary<HintOfImprovement, HintOfImprovement> ConflictingHints = new Dictionary<HintOfImprovement, HintOfImprovement>
        {
            { HintOfImprovement.CompressDeeper, HintOfImprovement.CompressionTooDeep },
            { HintOfImprovement.CompressionTooDeep, HintOfImprovement.CompressDeeper },
            { HintOfImprovement.TooLowRate, HintOfImprovement.TooHighRate },
            { HintOfImprovement.TooHighRate, HintOfImprovement.TooLowRate },
            { HintOfImprovement.PreVentsTooFewScoreReduction, HintOfImprovement.PreVentsTooManyScoreReduction },
            { HintOfImprovement.PreVentsTooManyScoreReduction, HintOfImprovement.PreVentsTooFewScoreReduction },
        };

        public static HintOfImprovement? GetConflictingHint(HintOfImprovement hint) {
            HintOfImprovement conflict;
            // Hints that are not in the table have no conflict and give null.
            return ConflictingHints.TryGetValue(hint, out conflict) ? conflict : (HintOfImprovement?) null;
        }
        
        /// <summary>
        /// Returns hint and reduction-size pairs, largest first. A null interpretation, or null
        /// relevant data, gives an empty list.
        /// </summary>
        internal static List<KeyValuePair<HintOfImprovement, float>> GetHintsOfImprovementDesc(PerformanceDataInterpretation interpretation) {
            var reductionsByHint = new Dictionary<HintOfImprovement, float>();
            if (interpretation == null) {
                return reductionsByHint.ToList();
            }

            var performance = interpretation.GetRelevantData();
            if (performance == null) {
                return reductionsByHint.ToList();
            }

            var context = interpretation.ScoringContext;

            // Only reductions listed in RelevantReductions that give a positive value are added.
            // Because the dictionary uses Add, two reductions that map to the same hint would
            // throw.
            MaybeAdd(Reduction.CompressionDepth);
            MaybeAdd(Reduction.IncompleteCompressionRelease);
            MaybeAdd(Reduction.CompressionRateTooHigh);
            MaybeAdd(Reduction.CompressionRateTooLow);
            MaybeAdd(Reduction.FlowFraction);
            MaybeAdd(Reduction.ExcessiveVentilationVolume);

            if (context.BothCompressionsAndVentilationsAreRelevant) {
                if (context.ScoringContextType == ScoringContextType.TestSummary) {
                    // In a test summary with no ventilations, the hint is a fixed contribution
                    // weight, not a measured reduction. It is added only when the ventilation
                    // score is at or below the margin.
                    if (performance.Ventilations < 1) {
                        // if there are no ventilations given, we want the hint to be equal to what the student is doing, or get no hint
                        if (interpretation.VentilationScore <= ScoringConstants.MARGIN) {
                            reductionsByHint.Add(HintOfImprovement.VentilationCycles , ScoringConstants.VENTILATION_VS_COMPRESSION_CONTRIBUTION_PERCENTAGE_IN_CPR_SCORE);
                        }
                    }
                    else {
                        MaybeAdd(Reduction.VentilationsPerSet);
                    }

                    if (performance.Compressions < 1) {
                        // if there are no compressions given, we want the hint to be equal to what the student is doing, or get no hint
                        if (interpretation.CompressionScore <= ScoringConstants.MARGIN) {
                            reductionsByHint.Add(HintOfImprovement.CompressionCycles , ScoringConstants.COMPRESSION_VS_VENTILATION_CONTRIBUTION_PERCENTAGE_IN_CPR_SCORE);
                        }
                    }
                    else {
                        MaybeAdd(Reduction.CompressionsPerSet);
                    }
                }
                else {
                    // Outside test summaries, the per-set reductions are always considered,
                    // whatever the counts.
                    MaybeAdd(Reduction.VentilationsPerSet);
                    MaybeAdd(Reduction.CompressionsPerSet);
                }
            }

            if (!reductionsByHint.Any()) {
                return reductionsByHint.ToList();
            }

            return reductionsByHint
                .OrderByDescending(kv => kv.Value)
                .ToList();

            // This is a local function that captures interpretation, performance and
            // reductionsByHint. Its calls above run after those locals are assigned.
            void MaybeAdd(Reduction reduction) {
                if (!interpretation.RelevantReductions.Contains(reduction)) {
                    return;
                }

                var result = MatchHintsAndReductions.GetReductorForReduction(reduction)(performance);
                if (result != null && result > 0) {
                    var hintOfImprovement = MatchHintsAndReductions.GetHintForReduction(reduction);
                    reductionsByHint.Add(hintOfImprovement, result.Value);
                }
            }
        }

        /// <summary>
        /// No activity gives UnKnown, no flaws gives Good, and a score below the threshold gives up
        /// to maxNHints flaws. A score at or above the threshold gives Good even when flaws exist.
        /// With returnFlawsOnly, the list is empty unless there are flaws, and then it holds the
        /// flaws whatever the score.
        /// </summary>
        internal static List<HintOfImprovement> GetRelevantHintsOfImprovementDesc(PerformanceDataInterpretation interpretation, int maxNHints = 1, bool returnFlawsOnly = false) {
            var list = new List<HintOfImprovement>();

            if (!interpretation.AnyActivity) {
                if (returnFlawsOnly) {
                    return list;
                }

                list.Add(HintOfImprovement.UnKnown);
            } else {
                var hintsDescending = GetHintsOfImprovementDesc(interpretation);
                if (hintsDescending.Count == 0) {
                    if (returnFlawsOnly) {
                        return list;
                    }

                    list.Add(HintOfImprovement.Good);
                } else if (returnFlawsOnly || !interpretation.ScoreIsEqualOrHigherThanThreshold) {
                    list = hintsDescending
                           .Take(maxNHints)
                           .Select(hr => hr.Key)
                           .ToList();
                } else {
                    list.Add(HintOfImprovement.Good);
                }
            }

            return list;
        }

        /// <summary>
        /// With the default maxNHints of 1, this is the top flaw, Good or UnKnown.
        /// </summary>
        internal static HintOfImprovement GetHintOrCompliment(PerformanceDataInterpretation interpretation) {
            var hints = GetRelevantHintsOfImprovementDesc(interpretation);
            return hints != null && hints.Any()
                       ? hints.First()
                       : HintOfImprovement.UnKnown;
        }

        /// <summary>
        /// Null means no activity or no positive reduction.
        /// </summary>
        internal static HintOfImprovement? GetBiggestFlaw(PerformanceDataInterpretation interpretation) {
            var hints = GetRelevantHintsOfImprovementDesc(interpretation, returnFlawsOnly: true);
            return hints != null && hints.Any()
                       ? hints.First()
                       : (HintOfImprovement?) null;
        }
    }
}
