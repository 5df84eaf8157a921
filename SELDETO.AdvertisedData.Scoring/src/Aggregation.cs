/*
 * Combines performance records into higher aggregation levels. AggregateSamples reads a run of
 * samples whose counts are cumulative. It expands them into lists with one entry per compression
 * and per ventilation, gives each new event a value extrapolated from the sample's averages, and
 * averages those lists field by field. It then clamps score reductions to 0..100 and takes counts
 * from the last sample less the offset. AggregatePerformanceData and MakeWeightedAverage combine
 * summaries of one level through the same count-weighted averaging, differing in whether counts
 * are summed or averaged and in which level they assign.
 */
using SELDETO.AdvertisedData.Scoring.CustomMath;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELDETO.AdvertisedData.Scoring
{
    public static class Aggregation
    {
        /// <summary>
        /// Builds one Subsession record from Sample-level records. Counts in each sample are
        /// cumulative, and offsetOriginal carries the state before the first sample. An empty input
        /// yields a record holding only the aggregation level.
        /// </summary>
        public static PerformanceData AggregateSamples(IEnumerable<PerformanceData> originalSamples, PerformanceData offsetOriginal = null)
        {
            var aggregationLevel = AggregationLevel.Subsession;
            if (!originalSamples.Any())
            {
                return new PerformanceData()
                {
                    AggregationLevel = aggregationLevel
                };
            }

            AssertAggregationLevels(originalSamples, AggregationLevel.Sample);
            // Works on copies because RemoveRollOver subtracts in place, which would otherwise
            // change the caller's samples.
            var samples = originalSamples.Select(s => s.Copy()).ToList();
            // Without an offset a new PerformanceData is the baseline, both for the first sample's
            // new-event count and for the subtraction in RemoveRollOver.
            var offset = offsetOriginal?.Copy() ?? new PerformanceData();

            // Must run before RemoveRollOver: it takes the first sample's new events as sample
            // minus offset counts, so subtracting the offset first would remove it twice.
            var performance = GetWeightedAverageOverSamples(samples, offset);
            performance = Normalize(performance);

            RemoveRollOver(samples, offset);
            // After subtraction the last cumulative sample holds the counts since the offset, e.g.
            // offset 30 and last sample 110 compressions give 80.
            var endsummary = samples.Last();

            return new PerformanceData()
            {
                AggregationLevel = aggregationLevel,
                Compressions = endsummary.Compressions,
                CompressionsWithLeaning = endsummary.CompressionsWithLeaning,
                CompressionsWithAdequateDepth = endsummary.CompressionsWithAdequateDepth,
                Ventilations = endsummary.Ventilations,
                VentilationsWithAdequateVolume = endsummary.VentilationsWithAdequateVolume,
                CompressionRate = performance.CompressionRate,
                CompressionDepth = performance.CompressionDepth,
                DepthScoreReduction = performance.DepthScoreReduction,
                IncompleteReleaseScoreReduction = performance.IncompleteReleaseScoreReduction,
                TooLowCompressionRateScoreReduction = performance.TooLowCompressionRateScoreReduction,
                PerSetCompressionsScoreReduction = performance.PerSetCompressionsScoreReduction,
                TooHighCompressionRateScoreReduction = performance.TooHighCompressionRateScoreReduction,
                ExcessiveVentilationVolumeScoreReduction = performance.ExcessiveVentilationVolumeScoreReduction,
                PerSetVentilationScoreReduction = performance.PerSetVentilationScoreReduction,
                PercentNoFlowTime = performance.PercentNoFlowTime,
                FlowFractionScoreReduction = performance.FlowFractionScoreReduction,
                PreVentsTooFewScoreReduction = performance.PreVentsTooFewScoreReduction,
                PreVentsTooManyScoreReduction = performance.PreVentsTooManyScoreReduction
            };
        }

        /// <summary>
        /// Clamps every score reduction and PercentNoFlowTime into 0..100 and leaves nulls null.
        /// Rate and depth are copied unchanged because they are not percentages. Counts and level
        /// are not copied, since AggregateSamples takes those from elsewhere.
        /// </summary>
        private static PerformanceData Normalize(PerformanceData performance)
        {
            float? NormalizeValue(Func<PerformanceData, float?> selectedProperty)
            {
                var value = selectedProperty(performance);
                if (value == null)
                {
                    return value;
                }

                if (value < 0)
                {
                    return 0;
                }

                if (value > 100)
                {
                    return 100;
                }

                return value;
            }


            return new PerformanceData
            {
                CompressionDepth = performance.CompressionDepth,
                CompressionRate = performance.CompressionRate,
                DepthScoreReduction = NormalizeValue(p => p.DepthScoreReduction),
                IncompleteReleaseScoreReduction = NormalizeValue(p => p.IncompleteReleaseScoreReduction),
                TooLowCompressionRateScoreReduction = NormalizeValue(p => p.TooLowCompressionRateScoreReduction),
                PerSetCompressionsScoreReduction = NormalizeValue(p => p.PerSetCompressionsScoreReduction),
                TooHighCompressionRateScoreReduction = NormalizeValue(p => p.TooHighCompressionRateScoreReduction),
                ExcessiveVentilationVolumeScoreReduction = NormalizeValue(p => p.ExcessiveVentilationVolumeScoreReduction),
                PerSetVentilationScoreReduction = NormalizeValue(p => p.PerSetVentilationScoreReduction),
                PercentNoFlowTime = NormalizeValue(p => p.PercentNoFlowTime),
                FlowFractionScoreReduction = NormalizeValue(p => p.FlowFractionScoreReduction),
                PreVentsTooFewScoreReduction = NormalizeValue(p => p.PreVentsTooFewScoreReduction),
                PreVentsTooManyScoreReduction = NormalizeValue(p => p.PreVentsTooManyScoreReduction)
            };
        }

        /// <summary>
        /// Reports whether either count of the record is above its rollover threshold. A
        /// compression count or a ventilation count alone is enough.
        /// </summary>
        public static bool HasRollOver(PerformanceData firstData)
        {
            var compressionRollOver = firstData.Compressions > ScoringConstants.NUMBER_OF_COMPRESSIONS_ROLLOVER_THRESHOLD;
            var ventilationRollOver = firstData.Ventilations > ScoringConstants.NUMBER_OF_VENTILATIONS_ROLLOVER_THRESHOLD;
            return compressionRollOver || ventilationRollOver;
        }

        /// <summary>
        /// Subtracts the offset's five counters from each sample in place, so cumulative counts
        /// become counts since the offset.
        /// </summary>
        private static void RemoveRollOver(List<PerformanceData> samples, PerformanceData offset)
        {
            foreach (var sample in samples)
            {
                sample.Compressions -= offset.Compressions;
                sample.CompressionsWithLeaning -= offset.CompressionsWithLeaning;
                sample.CompressionsWithAdequateDepth -= offset.CompressionsWithAdequateDepth;
                sample.Ventilations -= offset.Ventilations;
                sample.VentilationsWithAdequateVolume -= offset.VentilationsWithAdequateVolume;
            }
        }

        /// <summary>
        /// Derives the average of the new events from two averages: one over the previous events
        /// and one over previous plus new. For example, 3 previous at 10 and a total average of 16
        /// over 5 give (80 - 30) / 2 = 25 for the 2 new events.
        /// </summary>
        private static PerformanceData ExtrapolateCurrentPerformance(PerformanceData averagePrevious,
                                                                     PerformanceData averageTotal,
                                                                     int numberOfCompressionsOrVentilationsPrevious,
                                                                     int numberOfNewCompressionsOrVentilations)
        {
            float? ExtrapolationHelper(Func<PerformanceData, float?> selectedProperty, bool clip)
            {
                // Nothing can be derived without a total value or when there are no new events,
                // which also keeps the division below from dividing by zero.
                if (!selectedProperty(averageTotal).HasValue || numberOfNewCompressionsOrVentilations == 0)
                {
                    return null;
                }

                // With no previous value, such as when no earlier events exist, the total average
                // is taken as the new events' average.
                if (!selectedProperty(averagePrevious).HasValue)
                {
                    return selectedProperty(averageTotal);
                }

                var totalValue = (numberOfCompressionsOrVentilationsPrevious + numberOfNewCompressionsOrVentilations) * selectedProperty(averageTotal).Value;
                var previousValue = numberOfCompressionsOrVentilationsPrevious * selectedProperty(averagePrevious).Value;
                var extrapolated = (totalValue - previousValue) / numberOfNewCompressionsOrVentilations;

                // Only rate and depth are called without clipping; the percentage fields are held
                // to 0..100 because extrapolation can overshoot either way.
                if (!clip)
                {
                    return extrapolated;
                }

                if (extrapolated < 0)
                {
                    return 0;
                }

                if (extrapolated > 100)
                {
                    return 100;
                }

                return extrapolated;
            }


            return new PerformanceData
            {
                CompressionRate = ExtrapolationHelper(p => p.CompressionRate, false),
                CompressionDepth = ExtrapolationHelper(p => p.CompressionDepth, false),
                DepthScoreReduction = ExtrapolationHelper(p => p.DepthScoreReduction, true),
                ExcessiveVentilationVolumeScoreReduction = ExtrapolationHelper(p => p.ExcessiveVentilationVolumeScoreReduction, true),
                FlowFractionScoreReduction = ExtrapolationHelper(p => p.FlowFractionScoreReduction, true),
                IncompleteReleaseScoreReduction = ExtrapolationHelper(p => p.IncompleteReleaseScoreReduction, true),
                PercentNoFlowTime = ExtrapolationHelper(p => p.PercentNoFlowTime, true),
                PerSetCompressionsScoreReduction = ExtrapolationHelper(p => p.PerSetCompressionsScoreReduction, true),
                PerSetVentilationScoreReduction = ExtrapolationHelper(p => p.PerSetVentilationScoreReduction, true),
                PreVentsTooFewScoreReduction = ExtrapolationHelper(p => p.PreVentsTooFewScoreReduction, true),
                PreVentsTooManyScoreReduction = ExtrapolationHelper(p => p.PreVentsTooManyScoreReduction, true),
                TooHighCompressionRateScoreReduction = ExtrapolationHelper(p => p.TooHighCompressionRateScoreReduction, true),
                TooLowCompressionRateScoreReduction = ExtrapolationHelper(p => p.TooLowCompressionRateScoreReduction, true),
            };
        }

        /// <summary>
        /// Weights each record by its event counts by repeating it once per compression and once
        /// per ventilation. Then it averages compression fields over the first list and ventilation
        /// fields over the second. A record with zero or negative counts contributes nothing to
        /// that list.
        /// </summary>
        private static PerformanceData GetWeightedAverage(IEnumerable<PerformanceData> performanceDatas)
        {
            var singleCompressions = new List<PerformanceData>();
            var singleVentilations = new List<PerformanceData>();

            // An empty input returns a new record rather than averaging empty lists.
            if (performanceDatas.Count() == 0)
            {
                return new PerformanceData();
            }

            foreach (var p in performanceDatas)
            {
                for (int compressionIndex = 0; compressionIndex < p.Compressions; compressionIndex++)
                {
                    singleCompressions.Add(p);
                }

                for (int ventilationIndex = 0; ventilationIndex < p.Ventilations; ventilationIndex++)
                {
                    singleVentilations.Add(p);
                }
            }

            return GetweightedAverageOverSingleEvents(singleCompressions, singleVentilations);
        }

        /// <summary>
        /// Merges summaries of one level into the next level up. Fields are weighted by event
        /// counts and counts are summed, e.g. 40 and 60 compressions give 100. Empty input returns
        /// a new record.
        /// </summary>
        public static PerformanceData AggregatePerformanceData(IEnumerable<PerformanceData> originalSummaries)
        {
            if (!originalSummaries.Any())
            {
                return new PerformanceData();
            }

            var summaries = new List<PerformanceData>(originalSummaries);

            // The first summary's level is the one expected of all the others and the one the
            // result steps up from.
            var aggregationLevel = summaries.First().AggregationLevel;
            AssertAggregationLevels(summaries, aggregationLevel);

            // Passes a fresh list because GetweightedAverageOverSingleEvents appends ventilations
            // into the compression list it receives.
            var performance = GetWeightedAverage(new List<PerformanceData>(summaries));

            performance.AggregationLevel = NextAggregationLevel(aggregationLevel);

            performance.Compressions = summaries.Sum(sd => sd.Compressions);
            performance.CompressionsWithLeaning = summaries.Sum(sd => sd.CompressionsWithLeaning);
            performance.CompressionsWithAdequateDepth = summaries.Sum(sd => sd.CompressionsWithAdequateDepth);
            performance.Ventilations = summaries.Sum(sd => sd.Ventilations);
            performance.VentilationsWithAdequateVolume = summaries.Sum(sd => sd.VentilationsWithAdequateVolume);

            return performance;

            // Maps each level to the one above it. GroupAggregate is the top level and maps to
            // itself, and any level not listed, GroupAverage included, maps to Unknown.
            AggregationLevel NextAggregationLevel(AggregationLevel current)
            {
                switch (current)
                {
                    case AggregationLevel.Sample:
                        return AggregationLevel.Subsession;

                    case AggregationLevel.Subsession:
                        return AggregationLevel.Individual;

                    case AggregationLevel.Individual:
                        return AggregationLevel.GroupAggregate;

                    case AggregationLevel.GroupAggregate:
                        return AggregationLevel.GroupAggregate;

                    default:
                        return AggregationLevel.Unknown;
                }
            }
        }

        /// <summary>
        /// Produces a GroupAverage record: fields are weighted by event counts as in
        /// AggregatePerformanceData, but counts are the rounded mean per summary rather than the
        /// sum.
        /// </summary>
        public static PerformanceData MakeWeightedAverage(IEnumerable<PerformanceData> originalSummaries)
        {
            var summaries = new List<PerformanceData>(originalSummaries);
            var average = GetWeightedAverage(summaries);
            average.AggregationLevel = AggregationLevel.GroupAverage;

            // With no summaries the averages of counts would throw, so the empty weighted average
            // is returned with only its level set.
            if (!summaries.Any())
            {
                return average;
            }

            average.Compressions = Rounding.RoundToInt(summaries.Average(sd => sd.Compressions));
            average.CompressionsWithLeaning = Rounding.RoundToInt(summaries.Average(sd => sd.CompressionsWithLeaning));
            average.CompressionsWithAdequateDepth = Rounding.RoundToInt(summaries.Average(sd => sd.CompressionsWithAdequateDepth));
            average.Ventilations = Rounding.RoundToInt(summaries.Average(sd => sd.Ventilations));
            average.VentilationsWithAdequateVolume = Rounding.RoundToInt(summaries.Average(sd => sd.VentilationsWithAdequateVolume));

            return average;
        }

        /// <summary>
        /// Expands cumulative samples into one entry per compression and per ventilation, then
        /// averages them. The offset is first repeated up to the per-sample maximum, so the
        /// earliest new events can be extrapolated against it. These seed entries are removed
        /// before averaging.
        /// </summary>
        private static PerformanceData GetWeightedAverageOverSamples(List<PerformanceData> samples, PerformanceData offset)
        {
            var singleCompressions = new List<PerformanceData>();
            var singleVentilations = new List<PerformanceData>();

            var offsetCompressions = Math.Min(offset.Compressions, ScoringConstants.MAX_NUMBER_OF_COMPRESSIONS_PER_SAMPLE_USED_IN_SCORING);
            for (int i = 0; i < offsetCompressions; i++)
            {
                singleCompressions.Add(offset);
            }

            var offsetVentilations = Math.Min(offset.Ventilations, ScoringConstants.MAX_NUMBER_OF_VENTILATIONS_PER_SAMPLE_USED_IN_SCORING);
            for (int i = 0; i < offsetVentilations; i++)
            {
                singleVentilations.Add(offset);
            }

            for (int sampleIndex = 0; sampleIndex < samples.Count; sampleIndex++)
            {
                var currentPerformance = samples.ElementAt(sampleIndex);
                // The first sample is compared with the offset, later ones with the sample before,
                // turning cumulative counts into per-sample new counts.
                var previous = sampleIndex > 0 ? samples.ElementAt(sampleIndex - 1) : offset;

                var lastCompressions = previous.Compressions;
                var newCompressions = currentPerformance.Compressions - lastCompressions;
                AddSingles(singleCompressions, currentPerformance, newCompressions, ScoringConstants.MAX_NUMBER_OF_COMPRESSIONS_PER_SAMPLE_USED_IN_SCORING);

                var lastVentilations = previous.Ventilations;
                var newVentilations = currentPerformance.Ventilations - lastVentilations;
                AddSingles(singleVentilations, currentPerformance, newVentilations, ScoringConstants.MAX_NUMBER_OF_VENTILATIONS_PER_SAMPLE_USED_IN_SCORING);
            }

            // Compressions drop two further real entries after the offset, ventilations none; see
            // RemoveOffsetAndArtifacts for how few entries remain.
            singleCompressions = RemoveOffsetAndArtifacts(singleCompressions, offsetCompressions, 2);
            singleVentilations = RemoveOffsetAndArtifacts(singleVentilations, offsetVentilations);

            return GetweightedAverageOverSingleEvents(singleCompressions, singleVentilations);
        }

        /// <summary>
        /// Appends entries for newCount new events. The sample's values are taken as the average
        /// over the last max events, meaning the new events plus as many earlier entries as fill
        /// that window.
        /// </summary>
        private static void AddSingles(List<PerformanceData> singles, PerformanceData currentPerformance, int newCount, int max)
        {
            // A zero or negative difference, e.g. when counts do not grow between samples, adds
            // nothing.
            if (newCount < 1)
            {
                return;
            }

            // When the new events alone fill the window, the sample's values already describe
            // them, so max copies are added and any surplus events are left out.
            if (newCount >= max)
            {
                for (int n = 0; n < max; n++)
                {
                    singles.Add(currentPerformance);
                }

                return;
            }

            // Example with max 10 and newCount 4: the 6 most recent entries are averaged, or all
            // of them if fewer exist, and the new events get the value that makes 6 old plus 4 new
            // average to the sample's values.
            var singlesBefore = singles.Count;
            var sinceOffsetDifference = max - newCount;
            var lineInPreviousDataCount = Math.Min(singlesBefore, sinceOffsetDifference);
            var previousLineStart = singlesBefore - lineInPreviousDataCount;

            // With no earlier entries the range is empty and its averages are null, so
            // ExtrapolateCurrentPerformance returns the sample's own values.
            var currentPerformanceLine = AverageOverValues(singles.GetRange(previousLineStart, lineInPreviousDataCount));

            var extrapolated = ExtrapolateCurrentPerformance(currentPerformanceLine, currentPerformance,
                            lineInPreviousDataCount, newCount);

            for (int n = 0; n < newCount; n++)
            {
                singles.Add(extrapolated);
            }
        }

        /// <summary>
        /// Drops the leading offset entries, then up to numberOfRealSamplesToIgnore real ones,
        /// always keeping at least one real entry. With no offset entries nothing is removed,
        /// ignored entries included.
        /// </summary>
        private static List<PerformanceData> RemoveOffsetAndArtifacts(List<PerformanceData> singles, int offsets,
                                                                      int numberOfRealSamplesToIgnore = 0)
        {
            if (offsets < 1)
            {
                return singles;
            }

            var remainingSinglesAfterRemovingOffset = singles.Count - offsets;

            if (remainingSinglesAfterRemovingOffset > 0)
            {
                // Example with 5 offsets and 2 to ignore: 10 entries skip 7 and keep 3, 7 entries
                // skip 6 and keep 1, 6 entries skip 5 and keep 1.
                var ignore = Math.Min(numberOfRealSamplesToIgnore,
                                      remainingSinglesAfterRemovingOffset > numberOfRealSamplesToIgnore
                                          ? numberOfRealSamplesToIgnore
                                          : remainingSinglesAfterRemovingOffset - 1);
                return singles.Skip(offsets + ignore).ToList();
            }

            // When only offset entries exist, a single new record is returned so the averaging has
            // one element.
            return new List<PerformanceData>() { new PerformanceData() };
        }

        /// <summary>
        /// Takes compression fields from the compression list and ventilation fields from the
        /// ventilation list, while PercentNoFlowTime is averaged over both lists together.
        /// </summary>
        private static PerformanceData GetweightedAverageOverSingleEvents(List<PerformanceData> singleCompressions, List<PerformanceData> singleVentilations)
        {
            var averageCompressions = AverageOverValues(singleCompressions);
            var averageVentilations = AverageOverValues(singleVentilations);
            // Appends into the caller's compression list after the compression-only average has
            // been taken, so that list must not be reused afterwards.
            singleCompressions.AddRange(singleVentilations);
            var averagePerformance = AverageOverValues(singleCompressions);

            return new PerformanceData
            {
                CompressionDepth = averageCompressions.CompressionDepth,
                DepthScoreReduction = averageCompressions.DepthScoreReduction,
                IncompleteReleaseScoreReduction = averageCompressions.IncompleteReleaseScoreReduction,
                CompressionRate = averageCompressions.CompressionRate,
                TooLowCompressionRateScoreReduction = averageCompressions.TooLowCompressionRateScoreReduction,
                TooHighCompressionRateScoreReduction = averageCompressions.TooHighCompressionRateScoreReduction,
                PerSetCompressionsScoreReduction = averageCompressions.PerSetCompressionsScoreReduction,
                FlowFractionScoreReduction = averageCompressions.FlowFractionScoreReduction,

                ExcessiveVentilationVolumeScoreReduction = averageVentilations.ExcessiveVentilationVolumeScoreReduction,
                PerSetVentilationScoreReduction = averageVentilations.PerSetVentilationScoreReduction,
                PreVentsTooFewScoreReduction = averageVentilations.PreVentsTooFewScoreReduction,
                PreVentsTooManyScoreReduction = averageVentilations.PreVentsTooManyScoreReduction,

                PercentNoFlowTime = averagePerformance.PercentNoFlowTime
            };
        }

        /// <summary>
        /// Averages each nullable field over the records where it has a value. A field with no
        /// values, including when the input is empty, stays null, and counts and level are left
        /// unset.
        /// </summary>
        private static PerformanceData AverageOverValues(IEnumerable<PerformanceData> singleEvents)
        {

            float? AverageOrNull(Func<PerformanceData, float?> selectedProperty)
            {
                // Skipping nulls means a record missing a field does not pull that field's average
                // toward zero.
                var selectedValues = singleEvents.Where(p => selectedProperty(p).HasValue).Select(p => selectedProperty(p).Value);
                if (selectedValues.Any())
                {
                    return selectedValues.Average();
                }
                return null;
            }

            return new PerformanceData
            {
                CompressionDepth = AverageOrNull(p => p.CompressionDepth),
                DepthScoreReduction = AverageOrNull(p => p.DepthScoreReduction),
                IncompleteReleaseScoreReduction = AverageOrNull(p => p.IncompleteReleaseScoreReduction),
                CompressionRate = AverageOrNull(p => p.CompressionRate),
                TooHighCompressionRateScoreReduction = AverageOrNull(p => p.TooHighCompressionRateScoreReduction),
                TooLowCompressionRateScoreReduction = AverageOrNull(p => p.TooLowCompressionRateScoreReduction),
                ExcessiveVentilationVolumeScoreReduction = AverageOrNull(p => p.ExcessiveVentilationVolumeScoreReduction),
                PercentNoFlowTime = AverageOrNull(p => p.PercentNoFlowTime),
                PerSetCompressionsScoreReduction = AverageOrNull(p => p.PerSetCompressionsScoreReduction),
                PerSetVentilationScoreReduction = AverageOrNull(p => p.PerSetVentilationScoreReduction),
                PreVentsTooFewScoreReduction = AverageOrNull(p => p.PreVentsTooFewScoreReduction),
                PreVentsTooManyScoreReduction = AverageOrNull(p => p.PreVentsTooManyScoreReduction),
                FlowFractionScoreReduction = AverageOrNull(p => p.FlowFractionScoreReduction)
            };
        }

        public static void AssertAggregationLevel(PerformanceData performance, AggregationLevel expected)
        {
        }

        public static void AssertAggregationLevels(IEnumerable<PerformanceData> performances, AggregationLevel expected)
        {
            foreach (var performance in performances)
            {
                AssertAggregationLevel(performance, expected);
            }
        }
    }
}
