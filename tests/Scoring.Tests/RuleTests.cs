/*
 * Rule-level scoring tests. ManikinData plays advertised sets into a VirtualSensor or a
 * SampleCollector to check which reduction bytes are read and how firmware, repeated sets,
 * roll-over counts, resets and sensor state shape samples. The same fake checks how flow fraction
 * is averaged. Direct PerformanceData objects test session type detection, score levels, one-part
 * CPR hints and which reductions a profile and context make relevant. Aggregation and UdiDataSet
 * are checked on hand-built input. Contexts come from JobTests.Context, so each context's start
 * time is secondsAgo seconds before now.
 */
using System.Collections.Generic;
using SELDETO.AdvertisedData.Scoring;
using SELDETO.AdvertisedData.Scoring.BusinessLogic;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using Xunit;
using static Scoring.Tests.JobTests;

namespace Scoring.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Bare performance data with only the counts and the depth and volume reductions set. The
        /// level defaults to Sample, as given to AggregateSamples; summaries pass Subsession
        /// instead.
        /// </summary>
        private static PerformanceData Data(int compressions, int ventilations, float depth = 0, float volume = 0,
            AggregationLevel level = AggregationLevel.Sample) =>
            new PerformanceData
            {
                AggregationLevel = level, Compressions = compressions, Ventilations = ventilations,
                DepthScoreReduction = depth, ExcessiveVentilationVolumeScoreReduction = volume
            };

        /// <summary>
        /// Closes the manikin's subsession and interprets its summary as a test summary with
        /// threshold 99. Call it only after all steps, since compressions after FinishSubsession
        /// fall into the next subsession.
        /// </summary>
        private static PerformanceDataInterpretation Summary(ManikinData manikin, SessionType type = SessionType.CompressionsOnly)
        {
            manikin.Sensor.FinishSubsession();
            return new PerformanceDataInterpretation(manikin.Sensor.SubSessionSummary, Context(ScoringContextType.TestSummary, type, 99));
        }

        [Theory]
        [InlineData("Release", HintOfImprovement.IncompleteRelease, "IncompleteReleaseScoreReduction")]
        [InlineData("DepthReduction", HintOfImprovement.CompressDeeper, "DepthScoreReduction")]
        [InlineData("TooLow", HintOfImprovement.TooLowRate, "TooLowCompressionRateScoreReduction")]
        [InlineData("TooHigh", HintOfImprovement.TooHighRate, "TooHighCompressionRateScoreReduction")]
        [InlineData("PerSetCompressions", HintOfImprovement.CompressionCycles, "PerSetCompressionsScoreReduction")]
        [InlineData("PerSetVentilations", HintOfImprovement.VentilationCycles, "PerSetVentilationsScoreReduction")]
        [InlineData("FlowFraction", HintOfImprovement.FlowFraction, "FlowFractionScoreReduction")]
        [InlineData("Volume", HintOfImprovement.VentilationVolume, "ExcessiveVentilationVolumeScoreReduction")]
        [InlineData("TooFewPreVents", HintOfImprovement.Good, "PreVentsTooFewScoreReduction")] // no hint for pre-ventilations
        [InlineData("TooManyPreVents", HintOfImprovement.Good, "PreVentsTooManyScoreReduction")]
        public void EachReductionByteGivesItsHintAndReduction(string field, HintOfImprovement hint, string reduction)
        {
            // The first Step(0) goes out with no reduction. The field named by the row is set to
            // 50 by reflection, so a renamed ManikinData field fails only when the test runs. Two
            // steps of 8 compressions and 2 ventilations then carry the 50.
            var live = Context(ScoringContextType.LiveTest, SessionType.ThirtyTwo, 99);
            var manikin = new ManikinData(live).Step(0);
            typeof(ManikinData).GetField(field).SetValue(manikin, 50);
            manikin.Step(8, 2).Step(8, 2);

            // The live hint is judged against threshold 99. For the pre-ventilation rows it stays
            // Good while the summary still carries the 50 and scores below 100.
            Assert.Equal(hint, manikin.Sensor.GetLiveHintOfImprovement(live));
            var summary = Summary(manikin, SessionType.ThirtyTwo);
            // The property is looked up by the name in the row, so this too is checked only at run
            // time.
            Assert.Equal(50, typeof(PerformanceDataInterpretation).GetProperty(reduction).GetValue(summary));
            Assert.True(summary.SeldetoScore < 100);
        }

        [Theory]
        [InlineData(150, 50, 7)]
        [InlineData(149, 0, 0)] // before 1.4.2.150 the device info reductions and no-flow time are not read
        public void FirmwareDecidesWhichFieldsAreRead(int patch, int volume, int noFlow)
        {
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.ThirtyTwo));
            // Firmware[3] is the fourth version part written in the device info set. Volume 50
            // travels in device info and no-flow 7 in the scoring set; row 150 expects both read,
            // row 149 both 0.
            manikin.Firmware[3] = patch;
            manikin.Volume = 50;
            manikin.NoFlowPercent = 7;
            manikin.Step(0).Step(8, 2).Step(8, 2);

            var summary = Summary(manikin, SessionType.ThirtyTwo);
            Assert.Equal(volume, summary.ExcessiveVentilationVolumeScoreReduction);
            Assert.Equal(noFlow, summary.PercentNoFlowTime);
        }

        [Fact]
        public void PartialSampleAfterAResetIsReadWithTheLastKnownFirmware()
        {
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly)) { NoFlowPercent = 7 };
            var collector = new SampleCollector();
            collector.ProcessScanRecord(DataSetType.DeviceInfo, manikin.TimeStamp, manikin.DeviceInfo());
            collector.Reset(); // as the sensor does when the manikin resets its counts
            collector.ProcessScanRecord(DataSetType.DataSetScoring, 0, manikin.Scoring());

            Assert.Equal(7, collector.GetCurrentSample().PercentNoFlowTime);
        }

        [Theory]
        [InlineData(ScoringAndFeedbackProfile.Neutral, HintOfImprovement.CompressDeeper)]
        [InlineData(ScoringAndFeedbackProfile.CommunityResponders, HintOfImprovement.Good)]
        public void LiveHintUsesPartialSamplesUnlessCommunityResponders(ScoringAndFeedbackProfile profile, HintOfImprovement hint)
        {
            var live = Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly, profile: profile);
            var manikin = new ManikinData(live, profile).Step(0).Step(8);
            // The clock moves on and only device info and statistics sets are fed, carrying depth
            // reduction 50 with no scoring set, which leaves a partial sample.
            manikin.TimeStamp += 1000;
            manikin.DepthReduction = 50;
            manikin.Feed(manikin.DeviceInfo()).Feed(manikin.Statistics());

            // Under Neutral the partial sample's depth reduction drives the hint; under
            // CommunityResponders the hint stays Good.
            Assert.Equal(hint, manikin.Sensor.GetLiveHintOfImprovement(live));
        }

        [Fact]
        public void RepeatedAdvertisementsAreNotNewSamples()
        {
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly)).Step(0);
            var samples = 0;
            manikin.Sensor.OnActiveLearner += (s, e) => samples++;
            manikin.Step(8);
            // Repeats the sets of the step before with the same timestamp and counts.
            manikin.Feed(manikin.DeviceInfo()).Feed(manikin.Scoring()).Feed(manikin.Statistics());
            manikin.Step(8);

            // Only the two Step(8) calls report samples, since the Step(0) came before the handler
            // was attached. The repeats add no compressions, so the summary holds 2 × 8.
            Assert.Equal(2, samples);
            Assert.Equal(16, Summary(manikin).Compressions);
        }

        [Fact]
        public void CountsBeforeTheFirstSampleAreRollOverAndNotScored()
        {
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly));
            // The counter already stands at 300 before the first sample, so those compressions
            // stay out of the summary, which covers only the two later steps of 8.
            manikin.Compressions = 300;
            manikin.Step(0).Step(8);
            // The 30 reaches the sensor with the last step only.
            manikin.DepthReduction = 30;
            manikin.Step(8);

            var summary = Summary(manikin);
            Assert.Equal(16, summary.Compressions);
            // the 8 roll-over singles and 2 artifacts are dropped: 6 x 0 and 8 x 30 remain
            Assert.Equal(17, summary.DepthScoreReduction);
        }

        [Theory]
        [InlineData("timestamp", 32)]
        [InlineData("counts", 32)]
        [InlineData("subsession", 16)]
        public void ResetsAndSubSessionsCountOnlyNewCompressions(string restart, int expected)
        {
            // Each variant starts with 16 compressions from two steps of 8 and ends with two more
            // steps of 8.
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly)).Step(0).Step(8).Step(8);
            if (restart == "subsession")
            {
                // After finishing the subsession the summary covers only what follows, so this row
                // expects 16.
                manikin.Sensor.FinishSubsession();
                manikin.Step(0);
            }
            else
            {
                if (restart == "timestamp") manikin.TimeStamp = 0; // the manikin restarted its clock and counters
                // Both reset rows drop the compression counter to 0, and the timestamp row also
                // restarts the clock, so the next timestamps, from 1000, are lower than before.
                // Both rows expect the 16 from before the reset plus 16 after.
                manikin.Compressions = 0;
                manikin.Step(0).Step(0); // the first sample after a reset is dropped
            }
            manikin.Step(8).Step(8);

            Assert.Equal(expected, Summary(manikin).Compressions);
        }

        [Fact]
        public void SensorTurnedOffIsReportedWhenItTurnsOff()
        {
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly)).Step(0).Step(8);
            var reports = new List<string>();
            manikin.Sensor.OnSensorInactive += (s, id) => reports.Add(id);
            // Only the state byte of the device info set changes.
            manikin.State = 0x0F;
            manikin.Step(0);
            // The count after the first step with the new state is kept to show that the next step
            // adds no further report.
            var count = reports.Count;
            manikin.Step(0);

            Assert.Contains(manikin.Sensor.IdLabel, reports);
            Assert.Equal(count, reports.Count);
            // The sensor is left InActive and its race score falls to 0.
            Assert.Equal(SensorState.InActive, manikin.Sensor.SensorState);
            Assert.Equal(0, manikin.Sensor.GetLiveRaceScore());
        }

        [Theory]
        [InlineData(AveragingStrategy.Max, 80)] // flow fraction averaged over activity and the pause between
        [InlineData(AveragingStrategy.EachPackage, 70)] // ... and the idle start
        [InlineData(AveragingStrategy.NoBreak, 100)] // only over compressions
        public void FlowFractionAveragingFollowsTheStrategy(AveragingStrategy strategy, float score)
        {
            // Only the flow fraction averaging strategy differs between rows.
            var config = new ScoringConfig(ScoringAndFeedbackProfile.Neutral) { FlowFractionScoreReductionCalculationStrategy = strategy };
            var manikin = new ManikinData(Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly), config: config);
            // The four steps carry flow fraction 60, 0, 60, 0 and compressions 0, 8, 0, 8.
            manikin.FlowFraction = 60;
            manikin.Step(0);
            manikin.FlowFraction = 0;
            manikin.Step(8);
            manikin.FlowFraction = 60;
            manikin.Step(0);
            manikin.FlowFraction = 0;
            manikin.Step(8);

            // All four averaged give 30 and a score of 70; the last three give 20 and a score of
            // 80; the two compression steps alone give 0 and a score of 100.
            Assert.Equal(score, Summary(manikin).SeldetoScore, 3);
        }

        [Theory]
        [InlineData(30, 1, SessionType.CompressionsOnly)]
        [InlineData(1, 4, SessionType.VentilationsOnly)]
        [InlineData(202, 2, SessionType.CompressionsOnly)]
        [InlineData(2, 12, SessionType.VentilationsOnly)]
        [InlineData(30, 2, SessionType.ThirtyTwo)]
        public void SummariesDetermineTheSessionTypeFromCounts(int compressions, int ventilations, SessionType expected)
        {
            // An Unknown session type passed to the factory comes back as
            // DetermineBasedOnCompressionAndVentilations, and the interpretation resolves it from
            // the counts.
            var context = Context(ScoringContextType.TrainingSummary, SessionType.Unknown);
            Assert.Equal(SessionType.DetermineBasedOnCompressionAndVentilations, context.SessionType);

            // The resolved type is read back from the interpretation's own ScoringContext.
            Assert.Equal(expected, new PerformanceDataInterpretation(Data(compressions, ventilations), context).ScoringContext.SessionType);
        }

        [Theory]
        [InlineData(ScoringContextType.TestSummary, SessionType.CompressionsOnly, 0, ScoreLevel.Perfect)]
        [InlineData(ScoringContextType.TestSummary, SessionType.CompressionsOnly, 0.4, ScoreLevel.Good)] // 99.5
        [InlineData(ScoringContextType.TestSummary, SessionType.CompressionsOnly, 1, ScoreLevel.BelowThreshold)]
        [InlineData(ScoringContextType.LiveTest, SessionType.CompressionsOnly, 10, ScoreLevel.Good)] // the setting, 75
        [InlineData(ScoringContextType.LiveTest, SessionType.VentilationsOnly, 1, ScoreLevel.BelowThreshold)] // 99.995
        [InlineData(ScoringContextType.RaceSummary, SessionType.CompressionsOnly, 0.4, ScoreLevel.BelowThreshold)] // 99.995
        public void ScoreLevelUsesTheContextThreshold(ScoringContextType type, SessionType sessionType, float reduction, ScoreLevel level)
        {
            // The same reduction goes into both depth and volume, with 30 compressions and 2
            // ventilations. Every row uses Context's default threshold of 75.
            var interpretation = new PerformanceDataInterpretation(Data(30, 2, reduction, reduction), Context(type, sessionType));
            // With a reduction of 1, both the TestSummary row and the LiveTest ventilations-only
            // row expect BelowThreshold. So the 75 passed in is not the only bound deciding the
            // level; context type and session type change it.
            Assert.Equal(level, interpretation.DetermineSeldetoScoreLevel(2));
        }

        [Theory]
        [InlineData(ScoringContextType.LiveTest, 20, 0, HintOfImprovement.Good)] // live 30:2 starts with compressions: compression score counts
        [InlineData(ScoringContextType.LiveTest, 40, 0, HintOfImprovement.CompressDeeper)]
        [InlineData(ScoringContextType.LiveTest, 0, 2, HintOfImprovement.Good)]
        [InlineData(ScoringContextType.TestSummary, 20, 0, HintOfImprovement.VentilationCycles)]
        [InlineData(ScoringContextType.TestSummary, 0, 2, HintOfImprovement.CompressionCycles)]
        public void CprWithOnlyOnePartIsJudgedByContext(ScoringContextType type, int compressions, int ventilations, HintOfImprovement hint)
        {
            // Both reductions are 10 and the threshold is 80 in a 30:2 session; only the counts
            // and the context type vary.
            var interpretation = new PerformanceDataInterpretation(Data(compressions, ventilations, 10, 10), Context(type, SessionType.ThirtyTwo, 80));
            // Live, 20 compressions without ventilations are Good but 40 get a depth hint. The
            // summary instead names the per-set hint of the missing part.
            Assert.Equal(hint, interpretation.HintOrCompliment);
        }

        [Theory]
        [InlineData(ScoringAndFeedbackProfile.Neutral, ScoringContextType.LiveTraining, SessionType.CompressionsOnly, 0, 0, Reduction.TooManyPreVentilations, true)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.TestSummary, SessionType.ThirtyTwo, 60, 2, Reduction.TooFewPreVentilations, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.TestSummary, SessionType.CompressionsOnly, 60, 0, Reduction.ExcessiveVentilationVolume, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.TestSummary, SessionType.VentilationsOnly, 60, 2, Reduction.CompressionDepth, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.TestSummary, SessionType.ThirtyTwo, 60, 2, Reduction.CompressionsPerSet, true)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.LiveTraining, SessionType.ThirtyTwo, 60, 2, Reduction.CompressionsPerSet, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.LiveTest, SessionType.ThirtyTwo, 5, 2, Reduction.VentilationsPerSet, false)]
        [InlineData(ScoringAndFeedbackProfile.CommunityResponders, ScoringContextType.TestSummary, SessionType.ThirtyTwo, 60, 2, Reduction.CompressionsPerSet, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.TestSummary, SessionType.CompressionsOnly, 60, 0, Reduction.FlowFraction, true)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.TestSummary, SessionType.ThirtyTwo, 60, 0, Reduction.FlowFraction, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.LiveTraining, SessionType.CompressionsOnly, 60, 0, Reduction.FlowFraction, false)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.LiveTraining, SessionType.ThirtyTwo, 60, 2, Reduction.FlowFraction, true)]
        [InlineData(ScoringAndFeedbackProfile.Research, ScoringContextType.LiveTraining, SessionType.ThirtyTwo, 5, 2, Reduction.FlowFraction, false)]
        [InlineData(ScoringAndFeedbackProfile.CommunityResponders, ScoringContextType.LiveRace, SessionType.CompressionsOnly, 60, 0, Reduction.FlowFraction, true)]
        [InlineData(ScoringAndFeedbackProfile.CommunityResponders, ScoringContextType.LiveRace, SessionType.CompressionsOnly, 5, 0, Reduction.FlowFraction, false)]
        public void ReductionsCountOnlyWhereProfileAndContextMakeThemRelevant(ScoringAndFeedbackProfile profile, ScoringContextType type,
            SessionType sessionType, int secondsAgo, int ventilations, Reduction reduction, bool relevant)
        {
            // secondsAgo places the context start that many seconds before now. In the
            // time-dependent rows a start 5 seconds back leaves the reduction out where 60 seconds
            // back keeps it. CompressionsPerSet counts in a Research test summary but not live or
            // for CommunityResponders.
            var context = Context(type, sessionType, profile: profile, secondsAgo: secondsAgo);
            Assert.Equal(relevant, ReductionManager.GetRelevantReductions(context, Data(30, ventilations)).Contains(reduction));
        }

        [Fact]
        public void SamplesAreWeightedPerCompressionOverTheLastEight()
        {
            // the second sample's 20 covers its last 8 compressions, 4 of them old ones at 0: the 4 new are 40 each
            var result = Aggregation.AggregateSamples(new[] { Data(8, 0), Data(12, 0, 20) });
            // Sample counts are cumulative, so the result takes the last sample's 12 rather than
            // adding 8 and 12.
            Assert.Equal(12, result.Compressions);
            // 4 × 40 = 160 spread over all 12 compressions gives about 13.33.
            Assert.Equal(160f / 12, result.DepthScoreReduction.Value, 3);
            Assert.Equal(AggregationLevel.Subsession, result.AggregationLevel);
        }

        [Fact]
        public void SummariesAreWeightedByTheirCompressionsAndVentilations()
        {
            var summaries = new[] { Data(10, 2, 0, 0, AggregationLevel.Subsession), Data(30, 6, 40, 20, AggregationLevel.Subsession) };

            // Counts are summed (10 + 30, 2 + 6). Depth is weighted by compressions, (10 × 0 + 30
            // × 40) / 40 = 30, and volume by ventilations, (2 × 0 + 6 × 20) / 8 = 15.
            var total = Aggregation.AggregatePerformanceData(summaries);
            Assert.Equal(AggregationLevel.Individual, total.AggregationLevel);
            Assert.Equal(40, total.Compressions);
            Assert.Equal(8, total.Ventilations);
            Assert.Equal(30, total.DepthScoreReduction.Value, 3);
            Assert.Equal(15, total.ExcessiveVentilationVolumeScoreReduction.Value, 3);

            // The weighted average divides the counts by the two summaries, 40 / 2 and 8 / 2, but
            // keeps the same count-weighted reductions.
            var average = Aggregation.MakeWeightedAverage(summaries);
            Assert.Equal(AggregationLevel.GroupAverage, average.AggregationLevel);
            Assert.Equal(20, average.Compressions);
            Assert.Equal(4, average.Ventilations);
            Assert.Equal(30, average.DepthScoreReduction.Value, 3);
        }

        [Fact]
        public void UdiIsReadReversedAsHex()
        {
            var set = ManikinData.Set(DataSetType.DataSetUid, 1);
            // Payload bytes 9 to 19 get the values 1 to 11 after the type and timestamp header.
            for (var i = 9; i < 20; i++) set[i] = (byte)(i - 8);

            Assert.Equal(DataSetType.DataSetUid, DataSetBase.DeserializeDataSetType(set));
            // The eleven payload bytes are read last to first, each as two lowercase hex digits.
            Assert.Equal("0b0a090807060504030201", UdiDataSet.DeserializeUdi(set));
            // A 19-byte array is too short and gives null.
            Assert.Null(UdiDataSet.DeserializeUdi(new byte[19]));
        }
    }
}
