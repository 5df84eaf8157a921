/*
 * Builds a fixed, fully populated scoring data set from one PerformanceData and maps it to
 * ScoringDataSetDto through the shared AutoMapper instance. The public entry point falls back to
 * NoZeroOrNullCpr when no data is given. The builder derives three interpretations from that
 * input: one for each sub-session, one scaled by six for each individual summary, and one scaled
 * again by two for the session summary. Samples, individual results and the per-sub-session
 * interpretation are single objects reused in every sub-session, so the set holds shared
 * references rather than independent copies.
 */
using System;
using System.Collections.Generic;

using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Dtos;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    /// <summary>
    /// To make it easier to create dummy data from both VisioWeb and Services without the need to create a service just for getting some data.
    /// </summary>
    public static class DummyData
    {
        /// <summary>
        /// Public entry point: builds the internal CompleteScoringDataSet and returns only its DTO
        /// form; the first call in the process also builds the lazy mapper configuration.
        /// </summary>
        public static ScoringDataSetDto CreateDummyScoringDataSetDto(
            PerformanceData data = null)
        {
            var completeScoringDataSet = CreateCompleteScoringDummyDataSet(data);
            return Mapping.Mapper.Map<ScoringDataSetDto>(completeScoringDataSet);
        }
        /// <summary>
        /// Resolves the default input. Passing null, or nothing, selects NoZeroOrNullCpr, so the
        /// builder never receives null data, which it dereferences directly when scaling the
        /// totals.
        /// </summary>
        private static CompleteScoringDataSet CreateCompleteScoringDummyDataSet(
            PerformanceData data = null)
        {
            return CreateCompleteScoringDummyDataSetBasedOn(data ?? NoZeroOrNullCpr);
        }

        /// <summary>
        /// Default input in which every score reduction and PercentNoFlowTime is non-zero, with
        /// values from 1 to 13, so each field carries a visible value through interpretation and
        /// mapping. There are 30 compressions, 2 of them of adequate depth, and 2 ventilations, 1
        /// of them with adequate volume.
        /// </summary>
        public static readonly PerformanceData NoZeroOrNullCpr = new PerformanceData
        {
            Compressions = 30,
            CompressionDepth = 55,
            CompressionRate = 110,
            CompressionsWithLeaning = 1,
            CompressionsWithAdequateDepth = 2,
            PerSetCompressionsScoreReduction = 1,
            DepthScoreReduction = 2,
            FlowFractionScoreReduction = 3,
            TooHighCompressionRateScoreReduction = 4,
            TooLowCompressionRateScoreReduction = 5,
            IncompleteReleaseScoreReduction = 6,
            PercentNoFlowTime = 7,
            ExcessiveVentilationVolumeScoreReduction = 10,
            Ventilations = 2,
            VentilationsWithAdequateVolume = 1,
            PerSetVentilationScoreReduction = 1,
            PreVentsTooFewScoreReduction = 12,
            PreVentsTooManyScoreReduction = 13,
        };

        /// <summary>
        /// Same counts as NoZeroOrNullCpr, but only two reductions are set, at 1 each; every other
        /// reduction keeps the PerformanceData default.
        /// </summary>
        public static readonly PerformanceData Score99Cpr = new PerformanceData
        {
            Compressions = 30,
            CompressionDepth = 55,
            CompressionRate = 110,
            CompressionsWithLeaning = 1,
            CompressionsWithAdequateDepth = 2,
            TooHighCompressionRateScoreReduction  = 1,
            ExcessiveVentilationVolumeScoreReduction = 1,
            Ventilations = 2,
            VentilationsWithAdequateVolume = 1
        };
        
        /// <summary>
        /// Same as Score99Cpr except that the two reductions are 0.01 each, so PerformanceData's
        /// reduction properties must accept fractional values.
        /// </summary>
        public static readonly PerformanceData Score99dot99Cpr = new PerformanceData
        {
            Compressions = 30,
            CompressionDepth = 55,
            CompressionRate = 110,
            CompressionsWithLeaning = 1,
            CompressionsWithAdequateDepth = 2,
            TooHighCompressionRateScoreReduction  = 0.01f,
            ExcessiveVentilationVolumeScoreReduction = 0.01f,
            Ventilations = 2,
            VentilationsWithAdequateVolume = 1
        };
        
        /// <summary>
        /// Same again with reductions of 0.005 each, half of the previous preset's values.
        /// </summary>
        public static PerformanceData Score99dot995Cpr = new PerformanceData
        {
            Compressions = 30,
            CompressionDepth = 55,
            CompressionRate = 110,
            CompressionsWithLeaning = 1,
            CompressionsWithAdequateDepth = 2,
            TooHighCompressionRateScoreReduction  = 0.005f,
            ExcessiveVentilationVolumeScoreReduction = 0.005f,
            Ventilations = 2,
            VentilationsWithAdequateVolume = 1
        };


        /// <summary>
        /// Assembles the whole set around one scoring context: three trainings and three tests
        /// sharing the same samples, results and interpretation, two individual summaries over
        /// six-times totals, and a session summary over those totals for two individuals.
        /// </summary>
        private static CompleteScoringDataSet CreateCompleteScoringDummyDataSetBasedOn(PerformanceData data)
        {
            // Fixed identity values for the two simulated manikins; both samples report this same
            // firmware version.
            var firmwareVersion = new Version(1, 2, 3, 4);
            var manikin1 = "09";
            var sensorId1 = "012345678901234";
            var manikin2 = "10";
            var sensorId2 = "123456789012345";
            // Every interpretation built below uses this single context, so changing it changes
            // how all three levels are scored.
            var scoringContext = new ScoringContext(ScoringAndFeedbackProfile.Neutral, SessionMode.Training, SessionType.ThirtyTwo, 75f, ScoringContextType.TrainingSummary);
            // Per-sub-session interpretation, shared by both samples, both individual results and
            // all six sub-sessions; a change to it shows up everywhere at once.
            var interpretation = new PerformanceDataInterpretation(data, scoringContext);
            // FirstTimeStamp and LastTimeStamp differ by 60000 here and in sample2, whose stamps
            // start 1001 later. FirstDataReceived is read from the clock during the build, so it
            // differs on every call.
            var sample1 = new Sample()
            {
                BatteryLevel = 100,
                FirmwareVersion = firmwareVersion,
                FirstDataReceived = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                FirstTimeStamp = 1000,
                LastTimeStamp = 61000,
                SensorId = sensorId1,
                SensorState = SensorState.InProgress,
                Interpretation = interpretation,
                ManikinName = manikin1
            };
            var sample2 = new Sample()
            {
                BatteryLevel = 100,
                FirmwareVersion = firmwareVersion,
                FirstDataReceived = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                FirstTimeStamp = 2001,
                LastTimeStamp = 62001,
                SensorId = sensorId2,
                SensorState = SensorState.InProgress,
                Interpretation = interpretation,
                ManikinName = manikin2
            };
            
            // Ranks are set by hand and not computed from scores: the first manikin is rank 1 in
            // all three categories and the second is rank 2, although both share one
            // interpretation and so have identical scores.
            var individualResult1 = new IndividualResult()
            {
                ManikinName = manikin1,
                CprScoreRank = 1,
                CompressionScoreRank = 1,
                VentilationScoreRank = 1,
                SensorId =sensorId1,
                Interpretation = interpretation
                
            };
            var individualResult2 = new IndividualResult()
            {
                ManikinName = manikin2,
                CprScoreRank = 2,
                CompressionScoreRank = 2,
                VentilationScoreRank = 2,
                SensorId = sensorId2,
                Interpretation = interpretation
            };

            // Scale factor for the per-individual totals. Six sub-sessions are also built below,
            // three trainings and three tests, but this factor is a literal and does not follow
            // that list.
            var subSessionCount = 6;
            // Totals for one individual: the counts are multiplied by six, while depth, rate,
            // PercentNoFlowTime and every reduction are copied unchanged. With NoZeroOrNullCpr
            // this gives 180 compressions, 12 of adequate depth, 6 with leaning, and 12
            // ventilations, 6 of them with adequate volume.
            var dataSum = new PerformanceData
            {
                Compressions = data.Compressions * subSessionCount,
                Ventilations = data.Ventilations * subSessionCount,
                VentilationsWithAdequateVolume = data.VentilationsWithAdequateVolume * subSessionCount,
                CompressionsWithLeaning = data.CompressionsWithLeaning * subSessionCount,
                CompressionsWithAdequateDepth = data.CompressionsWithAdequateDepth * subSessionCount,
                CompressionDepth = data.CompressionDepth,
                CompressionRate = data.CompressionRate,
                PerSetVentilationScoreReduction = data.PerSetVentilationScoreReduction,
                IncompleteReleaseScoreReduction = data.IncompleteReleaseScoreReduction,
                FlowFractionScoreReduction = data.FlowFractionScoreReduction,
                DepthScoreReduction = data.DepthScoreReduction,
                ExcessiveVentilationVolumeScoreReduction = data.ExcessiveVentilationVolumeScoreReduction,
                PercentNoFlowTime = data.PercentNoFlowTime,
                PerSetCompressionsScoreReduction = data.PerSetCompressionsScoreReduction,
                TooHighCompressionRateScoreReduction = data.TooHighCompressionRateScoreReduction,
                PreVentsTooFewScoreReduction = data.PreVentsTooFewScoreReduction,
                PreVentsTooManyScoreReduction = data.PreVentsTooManyScoreReduction,
                TooLowCompressionRateScoreReduction = data.TooLowCompressionRateScoreReduction
            };
            // Interpretation of the six-times totals, used by both individual summaries.
            var completedInterpretation = new PerformanceDataInterpretation(dataSum, scoringContext);
            
            // Scale factor for the session totals, matching the two manikins built above.
            var individualCount = 2;
            // Session-wide interpretation: the counts are doubled once more and the rest copied.
            // With NoZeroOrNullCpr that is 360 compressions, 24 of adequate depth, 12 with
            // leaning, and 24 ventilations, 12 of them with adequate volume.
            var interpretationSummary = new PerformanceDataInterpretation(
                new PerformanceData
                {
                    Compressions = dataSum.Compressions * individualCount,
                    Ventilations = dataSum.Ventilations * individualCount,
                    VentilationsWithAdequateVolume = dataSum.VentilationsWithAdequateVolume * individualCount,
                    CompressionsWithLeaning = dataSum.CompressionsWithLeaning * individualCount,
                    CompressionsWithAdequateDepth = dataSum.CompressionsWithAdequateDepth * individualCount,
                    CompressionDepth = dataSum.CompressionDepth,
                    CompressionRate = dataSum.CompressionRate,
                    PerSetVentilationScoreReduction = dataSum.PerSetVentilationScoreReduction,
                    IncompleteReleaseScoreReduction = dataSum.IncompleteReleaseScoreReduction,
                    FlowFractionScoreReduction = dataSum.FlowFractionScoreReduction,
                    DepthScoreReduction = dataSum.DepthScoreReduction,
                    ExcessiveVentilationVolumeScoreReduction = dataSum.ExcessiveVentilationVolumeScoreReduction,
                    PercentNoFlowTime = dataSum.PercentNoFlowTime,
                    PerSetCompressionsScoreReduction = dataSum.PerSetCompressionsScoreReduction,
                    TooHighCompressionRateScoreReduction = dataSum.TooHighCompressionRateScoreReduction,
                    PreVentsTooFewScoreReduction = dataSum.PreVentsTooFewScoreReduction,
                    PreVentsTooManyScoreReduction = dataSum.PreVentsTooManyScoreReduction,
                    TooLowCompressionRateScoreReduction = dataSum.TooLowCompressionRateScoreReduction,
                },
                scoringContext);
            // Each call gets a fresh Guid, so two dummy sets never share an id. The top-level
            // Samples list holds three references to each of the two sample objects. The session
            // summary's average and strongest hint are literals, and Races is an empty list rather
            // than null.
            return new CompleteScoringDataSet(Guid.NewGuid())
            {
                Trainings = new List<SubSessionDataSet>(new[]
                {
                    new SubSessionDataSet()
                    {
                        // Hint1, Hint2 and RoundedSeldetoScore are literals, not derived from the
                        // interpretation, so they need not agree with its computed score or hint.
                        // Start and Stop read the clock separately, so they are about 60 seconds
                        // apart, in line with TestDurationSeconds, but not exactly.
                        Hint1 = HintOfImprovement.CompressDeeper,
                        Hint2 = HintOfImprovement.IncompleteRelease,
                        Interpretation = interpretation,
                        TestDurationSeconds = 60,
                        IndividualResults = new List<IndividualResult>(new [] {individualResult1, individualResult2}),
                        RoundedSeldetoScore = 75,
                        Samples = new List<Sample>(new[]{sample1, sample2}),
                        Start = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                        Stop = DateTimeOffset.Now,
                    },
                    new SubSessionDataSet()
                    {
                        Hint1 = HintOfImprovement.VentilationVolume,
                        Hint2 = HintOfImprovement.VentilationCycles,
                        Interpretation = interpretation,
                        TestDurationSeconds = 60,
                        IndividualResults = new List<IndividualResult>(new [] {individualResult1, individualResult2}),
                        RoundedSeldetoScore = 75,
                        Samples = new List<Sample>(new[]{sample1, sample2}),
                        Start = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                        Stop = DateTimeOffset.Now,
                    },
                    new SubSessionDataSet()
                    {
                        Hint1 = HintOfImprovement.CompressionCycles,
                        Hint2 = HintOfImprovement.VentilationVolumeGood,
                        Interpretation = interpretation,
                        TestDurationSeconds = 60,
                        IndividualResults = new List<IndividualResult>(new [] {individualResult1, individualResult2}),
                        RoundedSeldetoScore = 75,
                        Samples = new List<Sample>(new[]{sample1, sample2}),
                        Start = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                        Stop = DateTimeOffset.Now,
                    }
                }), 
                Tests = new List<SubSessionDataSet>(new[]
                {
                    new SubSessionDataSet()
                    {
                        // The tests repeat the training entries: the same hint pairs, literal
                        // scores and shared sample, result and interpretation objects.
                        Hint1 = HintOfImprovement.CompressDeeper,
                        Hint2 = HintOfImprovement.IncompleteRelease,
                        Interpretation = interpretation,
                        TestDurationSeconds = 60,
                        IndividualResults = new List<IndividualResult>(new [] {individualResult1, individualResult2}),
                        RoundedSeldetoScore = 75,
                        Samples = new List<Sample>(new[]{sample1, sample2}),
                        Start = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                        Stop = DateTimeOffset.Now,
                    },
                    new SubSessionDataSet()
                    {
                        Hint1 = HintOfImprovement.VentilationVolume,
                        Hint2 = HintOfImprovement.VentilationCycles,
                        Interpretation = interpretation,
                        TestDurationSeconds = 60,
                        IndividualResults = new List<IndividualResult>(new [] {individualResult1, individualResult2}),
                        RoundedSeldetoScore = 75,
                        Samples = new List<Sample>(new[]{sample1, sample2}),
                        Start = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                        Stop = DateTimeOffset.Now,
                    },
                    new SubSessionDataSet()
                    {
                        Hint1 = HintOfImprovement.CompressionCycles,
                        Hint2 = HintOfImprovement.VentilationVolumeGood,
                        Interpretation = interpretation,
                        TestDurationSeconds = 60,
                        IndividualResults = new List<IndividualResult>(new [] {individualResult1, individualResult2}),
                        RoundedSeldetoScore = 75,
                        Samples = new List<Sample>(new[]{sample1, sample2}),
                        Start = DateTimeOffset.Now - TimeSpan.FromSeconds(60),
                        Stop = DateTimeOffset.Now,
                    }
                }), 
                IndividualsSummaries = new List<IndividualSummary>(new[]
                {
                    new IndividualSummary()
                    {
                        // Only CprScoreRank is set, so the compression and ventilation ranks stay
                        // 0. The average of 80 and the strongest hint are literals, independent of
                        // completedInterpretation.
                        CprScoreRank = 1,
                        StrongestHintOverAllQualifyingSessions = HintOfImprovement.IncompleteRelease,
                        ManikinName = manikin1,
                        UnweightedAverageSeldetoScoreOverAllQualifyingSessions = 80,
                        SensorId = sensorId1,
                        Interpretation = completedInterpretation
                    },
                    new IndividualSummary()
                    {
                        CprScoreRank = 2,
                        StrongestHintOverAllQualifyingSessions = HintOfImprovement.IncompleteRelease,
                        ManikinName = manikin2,
                        UnweightedAverageSeldetoScoreOverAllQualifyingSessions = 80,
                        SensorId = sensorId2,
                        Interpretation = completedInterpretation
                    }
                }),
                Samples = new List<Sample>(new[]
                    { sample1, sample1, sample1,  sample2, sample2, sample2 }),
                SessionSummary = new SessionSummary()
                {
                    Interpretation = interpretationSummary,
                    SessionStart = DateTimeOffset.Now - TimeSpan.FromSeconds(100),
                    SessionEnd = DateTimeOffset.Now,
                    StrongestHintOverAllTests = HintOfImprovement.CompressDeeper,
                    UnweightedAverageSeldetoTestScore = 80
                },
                Races = new List<SubSessionDataSet>()
            };
        }
           
    }
}
