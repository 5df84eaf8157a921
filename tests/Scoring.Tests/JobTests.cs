/*
 * End-to-end scoring tests. A ManikinData fake plays advertisement sets into a VirtualSensor, and
 * the sensor's subsession summary is read through a PerformanceDataInterpretation. Hand-built
 * IndividualResult lists go through SubSessionResultGenerator and then StatisticsGenerator or
 * ScoreOverride. The dummy data set is checked after mapping to DTOs. The expected values treat
 * each reduction as a percentage that multiplies the score. The Context helper is shared with
 * RuleTests through a static import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records;
using SELDETO.AdvertisedData.Scoring.Records.Dtos;
using SELDETO.AdvertisedData.Scoring.Scoring;
using Xunit;

namespace Scoring.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Takes the session mode and session type that the factory picks for the given type, which
        /// can differ from the one passed in (RuleTests expects Unknown to become
        /// DetermineBasedOnCompressionAndVentilations). It then builds the context itself, so the
        /// threshold and a start time secondsAgo seconds before now are the caller's. RuleTests
        /// moves that start time to switch time-dependent reductions on or off.
        /// </summary>
        internal static ScoringContext Context(ScoringContextType type, SessionType sessionType, float threshold = 75,
            ScoringAndFeedbackProfile profile = ScoringAndFeedbackProfile.Neutral, int secondsAgo = 60)
        {
            var config = new ScoringConfig(profile);
            var context = ScoringContextFactory.CreateScoringContextForType(config, type, sessionType, threshold);
            return new ScoringContext(profile, context.SessionMode, context.SessionType, threshold, type, DateTimeOffset.Now.AddSeconds(-secondsAgo));
        }

        /// <summary>
        /// Builds one learner's result in which every compression reached adequate depth and every
        /// ventilation adequate volume, at a fixed rate of 110 and depth of 55. Only the three
        /// reductions passed here lower the score. The sensor id is the name with an S in front,
        /// e.g. S1 for learner 1, which the statistics and override tests rely on.
        /// </summary>
        internal static IndividualResult Result(string name, int compressions, int ventilations, ScoringContext context,
            float depth = 0, float volume = 0, float tooHigh = 0) =>
            new IndividualResult
            {
                ManikinName = name, SensorId = "S" + name,
                Interpretation = new PerformanceDataInterpretation(new PerformanceData
                {
                    AggregationLevel = AggregationLevel.Individual, Compressions = compressions, Ventilations = ventilations,
                    CompressionsWithAdequateDepth = compressions, VentilationsWithAdequateVolume = ventilations,
                    CompressionRate = 110, CompressionDepth = 55,
                    DepthScoreReduction = depth, ExcessiveVentilationVolumeScoreReduction = volume, TooHighCompressionRateScoreReduction = tooHigh
                }, context)
            };

        [Fact]
        public void ManikinSessionGivesLiveHintsSamplesAndScore()
        {
            // Threshold 75, so the live hint stays Good only while the sample score is at least
            // 75.
            var live = Context(ScoringContextType.LiveTest, SessionType.CompressionsOnly);
            var manikin = new ManikinData(live);
            // Collects every sample the sensor reports for an active learner.
            var samples = new List<Sample>();
            manikin.Sensor.OnActiveLearner += (s, sample) => samples.Add(sample);

            // Timestamps start at 1000 and each Step adds 1000, so this set is at 2000 and the ten
            // steps below run from 3000 to 12000.
            manikin.Step(0);
            Assert.Equal(HintOfImprovement.UnKnown, manikin.Sensor.GetLiveHintOfImprovement(live));
            // Every later statistics set carries a 20 percent depth reduction, giving a live score
            // of 80.
            manikin.DepthReduction = 20;
            for (var i = 0; i < 5; i++) manikin.Step(8);
            Assert.Equal(HintOfImprovement.Good, manikin.Sensor.GetLiveHintOfImprovement(live)); // 80 >= 75
            // From the sixth compression step on, a 30 percent too-high rate reduction joins the
            // depth reduction.
            manikin.TooHigh = 30;
            for (var i = 0; i < 5; i++) manikin.Step(8);
            Assert.Equal(HintOfImprovement.TooHighRate, manikin.Sensor.GetLiveHintOfImprovement(live)); // 80 * 0.7 = 56

            // Firmware and the battery level of 80 both come from the device info set the fake
            // writes on every step.
            Assert.Equal(new Version(1, 4, 2, 150), manikin.Sensor.FirmwareVersion);
            Assert.Equal(80, manikin.Sensor.BatteryLevel);
            Assert.Equal(SensorState.InProgress, manikin.Sensor.SensorState);
            // Ten samples are reported for the eleven steps; the last carries the cumulative 80
            // compressions.
            Assert.Equal(10, samples.Count);
            Assert.Equal(80, samples.Last().Compressions);
            Assert.Equal(3000, samples.Last().FirstTimeStamp); // the first sample with compressions
            Assert.Equal(12000, samples.Last().LastTimeStamp);
            Assert.Equal(56, samples.Last().CompressionScore, 3);

            // Closes the subsession so SubSessionSummary holds the aggregate, which is read under
            // a TestSummary context with threshold 99.
            manikin.Sensor.FinishSubsession();
            var summary = new PerformanceDataInterpretation(manikin.Sensor.SubSessionSummary, Context(ScoringContextType.TestSummary, SessionType.CompressionsOnly, 99));
            Assert.Equal(80, summary.Compressions);
            Assert.Equal(55, summary.CompressionDepth);
            Assert.Equal(110, summary.CompressionRate);
            // The 30 percent reduction covered 40 of the 80 compressions: (40 × 0 + 40 × 30) / 80
            // = 15.
            Assert.Equal(15, summary.TooHighCompressionRateScoreReduction);
            Assert.Equal(68, summary.SeldetoScore, 3); // 100 * 0.8 * 0.85
            // Depth, at 20, is the larger of the two reductions and gives the hint.
            Assert.Equal(HintOfImprovement.CompressDeeper, summary.HintOrCompliment);
        }

        [Fact]
        public void GoodCprSessionScoresFull()
        {
            // Each cycle is 30 compressions in 15 steps of 2, then two steps of one ventilation
            // each.
            var live = Context(ScoringContextType.LiveTest, SessionType.ThirtyTwo);
            var manikin = new ManikinData(live).Step(0);
            for (var cycle = 0; cycle < 5; cycle++)
            {
                for (var i = 0; i < 15; i++) manikin.Step(2);
                manikin.Step(0, 1).Step(0, 1);
            }
            Assert.Equal(HintOfImprovement.Good, manikin.Sensor.GetLiveHintOfImprovement(live));
            manikin.Sensor.FinishSubsession();
            var summary = new PerformanceDataInterpretation(manikin.Sensor.SubSessionSummary, Context(ScoringContextType.TestSummary, SessionType.ThirtyTwo, 99));
            // 5 × 30 = 150 compressions and 5 × 2 = 10 ventilations; no reduction was sent, so the
            // score is the full 100.
            Assert.Equal(150, summary.Compressions);
            Assert.Equal(10, summary.Ventilations);
            Assert.Equal(100, summary.SeldetoScore, 3);
            Assert.Equal(HintOfImprovement.Good, summary.HintOrCompliment);
        }

        [Fact]
        public void RaceScoreFollowsTheLatestSampleOfAnActivePlayer()
        {
            // The sensor starts in a training context with the CommunityResponders config.
            // PrepareForNewRace switches it to a live race context, and both race calls come
            // before any data set is fed.
            var manikin = new ManikinData(Context(ScoringContextType.LiveTraining, SessionType.CompressionsOnly), ScoringAndFeedbackProfile.CommunityResponders);
            manikin.Sensor.PrepareForNewRace(Context(ScoringContextType.LiveRace, SessionType.CompressionsOnly, profile: ScoringAndFeedbackProfile.CommunityResponders));
            manikin.Sensor.OnRaceStart();
            manikin.Step(0);
            Assert.Equal(0, manikin.Sensor.GetLiveRaceScore());
            // Depth 10 and flow fraction 20 arrive with the next sample, whose 8 compressions make
            // the player active.
            manikin.DepthReduction = 10;
            manikin.FlowFraction = 20;
            manikin.Step(8);
            Assert.True(manikin.Sensor.PlayerIsActive);
            Assert.Equal(72, manikin.Sensor.GetLiveRaceScore()); // 100 * 0.9 * 0.8
        }

        [Fact]
        public void SubSessionResultAveragesRanksAndHintsLearners()
        {
            var context = Context(ScoringContextType.TestSummary, SessionType.ThirtyTwo, 99);
            var results = new List<IndividualResult>
            {
                Result("1", 30, 2, context, depth: 20),
                Result("2", 30, 2, context, volume: 40),
                Result("3", 30, 2, context, tooHigh: 10),
            };
            var start = DateTimeOffset.Now;
            // Start and end are 90 seconds apart. GetResult also writes ranks back into the
            // IndividualResult objects, which the asserts below read from the list.
            var set = SubSessionResultGenerator.GetResult(context, start, start.AddSeconds(90), results);

            Assert.Equal(90, set.TestDurationSeconds);
            Assert.Equal(3, set.Learners);
            // averages: depth 6.67, volume 13.33, too high 3.33 -> 0.75 * 100 * 0.9333 * 0.9667 + 0.25 * 86.67
            Assert.Equal(89, set.RoundedSeldetoScore);
            // The two largest averaged reductions become the hints in order: volume 13.33 first,
            // depth 6.67 second.
            Assert.Equal(HintOfImprovement.VentilationVolume, set.Hint1);
            Assert.Equal(HintOfImprovement.CompressDeeper, set.Hint2);
            // Each CPR score here is 0.75 × compression score + 0.25 × ventilation score, e.g.
            // learner 1: 0.75 × 80 + 0.25 × 100 = 85.
            Assert.Equal(new[] { 3, 2, 1 }, results.Select(r => r.CprScoreRank)); // 85, 90, 92.5
            // Compression scores 80, 100 and 90 rank 3, 1, 2.
            Assert.Equal(new[] { 3, 1, 2 }, results.Select(r => r.CompressionScoreRank));
            // Ventilation scores are 100, 60 and 100: the two tied learners share rank 1 and the
            // next rank is 3.
            Assert.Equal(new[] { 1, 3, 1 }, results.Select(r => r.VentilationScoreRank));
        }

        [Fact]
        public void StatisticsSummariseEachLearnerAndTheSession()
        {
            // Results are built in a TestSummary context, while the statistics are read in a
            // SessionSummary context.
            var context = Context(ScoringContextType.TestSummary, SessionType.ThirtyTwo, 99);
            var retrospective = Context(ScoringContextType.SessionSummary, SessionType.ThirtyTwo, 99);
            var start = DateTimeOffset.Now;
            // Learner 1 does 30 compressions with a 40 depth reduction, then 90 clean ones.
            // Learner 2 is clean first, then has a 20 volume reduction on 2 ventilations.
            var first = SubSessionResultGenerator.GetResult(context, start, start.AddSeconds(60),
                new List<IndividualResult> { Result("1", 30, 2, context, depth: 40), Result("2", 30, 2, context) });
            var second = SubSessionResultGenerator.GetResult(context, start, start.AddSeconds(60),
                new List<IndividualResult> { Result("1", 90, 6, context), Result("2", 30, 2, context, volume: 20) });
            var subSessions = new List<SubSessionDataSet> { first, second };

            var individuals = StatisticsGenerator.GetIndividualSessionSummaries(subSessions, retrospective);
            var one = individuals.Single(i => i.ManikinName == "1");
            Assert.Equal(120, one.Compressions);
            Assert.Equal(10, one.Interpretation.DepthScoreReduction); // weighted by compressions: 40 * 30 / 120
            // Learner 1's first test scores 0.75 × 60 + 0.25 × 100 = 70 and the second 100.
            Assert.Equal(85, one.UnweightedAverageSeldetoScoreOverAllQualifyingSessions); // (70 + 100) / 2
            Assert.Equal(HintOfImprovement.CompressDeeper, one.StrongestHintOverAllQualifyingSessions);
            Assert.Equal("S1", one.SensorId);
            // Over both tests, learner 1's depth of 10 gives 0.75 × 90 + 25 = 92.5. Learner 2 has
            // 60 compressions and 4 ventilations with volume 20 × 2 / 4 = 10, giving 75 + 0.25 ×
            // 90 = 97.5.
            Assert.Equal(2, one.CprScoreRank); // 92.5 against 97.5
            Assert.Equal(1, individuals.Single(i => i.ManikinName == "2").CprScoreRank);

            var session = new SessionSummary();
            StatisticsGenerator.SetSessionSummary(subSessions, 2, session, retrospective);
            Assert.Equal(90, session.Compressions); // 180 compressions over 2 learners
            // Ventilations are 2 + 2 + 6 + 2 = 12 over two learners.
            Assert.Equal(6, session.Ventilations);
            // Over the whole session depth is 40 × 30 / 180 ≈ 6.67 and volume 20 × 2 / 12 ≈ 3.33,
            // so depth is named.
            Assert.Equal(HintOfImprovement.CompressDeeper, session.StrongestHintOverAllTests);
            // The session test score is the plain mean of the two tests' CPR scores, not weighted
            // by counts.
            Assert.Equal((first.CprScore + second.CprScore) / 2, session.UnweightedAverageSeldetoTestScore, 3);
        }

        [Fact]
        public void ScoreOverrideWeighsScoresByCompressionsAndVentilations()
        {
            var context = Context(ScoringContextType.TestSummary, SessionType.ThirtyTwo, 99);
            var start = DateTimeOffset.Now;
            // Both subsessions have zero duration and hold the same learner, sensor id S1: 30
            // compressions at depth 40 (compression score 60), then 90 clean ones.
            var subSessions = new List<SubSessionDataSet>
            {
                SubSessionResultGenerator.GetResult(context, start, start, new List<IndividualResult> { Result("1", 30, 2, context, depth: 40) }),
                SubSessionResultGenerator.GetResult(context, start, start, new List<IndividualResult> { Result("1", 90, 2, context, volume: 20) }),
            };
            // The DTO starts with only the sensor id, so every score asserted below is written by
            // the override.
            var dto = new ScoringDataSetDto
            {
                IndividualsSummaries = new List<IndividualSummaryDto> { new IndividualSummaryDto { SensorId = "S1" } },
                SessionSummary = new SessionSummaryDto()
            };

            ScoreOverride.OverrideSummaryScoresToMatchWeightedAverageScores(dto, subSessions);

            var individual = dto.IndividualsSummaries[0];
            Assert.Equal(90, individual.CompressionScore, 3); // (30 * 60 + 90 * 100) / 120
            Assert.Equal(90, individual.VentilationScore, 3); // (2 * 100 + 2 * 80) / 4
            // Both parts come out at 90, so the CPR score is 90 whatever weights combine them.
            Assert.Equal(90, individual.CprScore, 3);
            Assert.Equal(90, dto.SessionSummary.CprScore, 3);
        }

        [Fact]
        public void DummyDataMapsToDtos()
        {
            // The checks pin counts and derived fields of the mapped dummy set rather than
            // recompute most of them.
            var dto = DummyData.CreateDummyScoringDataSetDto();

            Assert.Equal(3, dto.Trainings.Count);
            Assert.Equal(3, dto.Tests.Count);
            Assert.Empty(dto.Races);
            Assert.Equal(2, dto.Learners);
            Assert.Equal(6, dto.Samples.Count);
            var training = dto.Trainings[0];
            Assert.Equal(HintOfImprovement.CompressDeeper, training.Hint1);
            Assert.Equal(SessionType.ThirtyTwo, training.Type);
            Assert.Equal(2, training.Learners);
            Assert.True(training.AnyActivity);
            Assert.Equal(30, training.Compressions);
            Assert.Equal(2, training.Interpretation.DepthScoreReduction);
            Assert.Equal(ScoringContextType.TrainingSummary, training.Interpretation.ScoringContext.ScoringContextType);
            Assert.Equal("10", training.IndividualResults[1].ManikinName);
            Assert.Equal(new Version(1, 2, 3, 4), training.Samples[0].FirmwareVersion);
            Assert.Equal(180, dto.IndividualsSummaries[0].Compressions);
            Assert.Equal(80, dto.IndividualsSummaries[0].UnweightedAverageSeldetoScoreOverAllQualifyingSessions);
            Assert.Equal(360, dto.SessionSummary.Compressions);
            // The expected CPR score is recomputed from DummyData.NoZeroOrNullCpr under the
            // default context, so the training's score must come from that data.
            var expected = new PerformanceDataInterpretation(DummyData.NoZeroOrNullCpr, ScoringContextFactory.DefaultScoringContext).SeldetoScore;
            Assert.Equal(expected, training.CprScore, 3);
            // The highest CPR score must equal the CPR score, and Feedback must equal the
            // interpretation's hint or compliment.
            Assert.Equal(training.CprScore, training.HighestCprScore, 3);
            Assert.Equal(training.Interpretation.HintOrCompliment, training.Feedback);
        }
    }
}
