using SELDETO.AdvertisedData.Scoring;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using System;

namespace Scoring.Tests
{
    /// <summary>
    /// Builds the 20-byte manufacturer data sets a manikin advertises (company id CA 01 first, type at [4],
    /// timestamp u32 LE at [5-8], payload at [9-19]) and plays them into a VirtualSensor as the app does.
    /// </summary>
    internal class ManikinData
    {
        public readonly VirtualSensor Sensor;
        public int TimeStamp = 1000, Compressions, Ventilations, Leaning, ShallowCompressions, TooMuchVolume;
        public int State = 0x0E, Rate = 110, Depth = 55;
        public int[] Firmware = { 1, 4, 2, 150 };
        // score reductions, in percent; 255 means "not provided"
        public int Release, DepthReduction, TooLow, TooHigh, PerSetCompressions, PerSetVentilations;
        public int FlowFraction, Volume, TooFewPreVents, TooManyPreVents, NoFlowPercent;

        public ManikinData(ScoringContext context, ScoringAndFeedbackProfile profile = ScoringAndFeedbackProfile.Neutral, ScoringConfig config = null)
        {
            Sensor = new VirtualSensor(Guid.NewGuid(), "123", config ?? new ScoringConfig(profile)) { ScoringContext = context };
        }

        public static byte[] Set(DataSetType type, int timeStamp)
        {
            var b = new byte[20];
            b[0] = 0xCA; b[1] = 0x01; b[4] = (byte)type;
            BitConverter.GetBytes(timeStamp).CopyTo(b, 5);
            return b;
        }

        private static byte[] Put(byte[] b, int at, params int[] values)
        {
            foreach (var v in values) b[at++] = (byte)v;
            return b;
        }

        private static int[] U16(int v) => new[] { v & 0xFF, v >> 8 };

        // firmware 1.4.2.150 is the first to send the flow, volume and pre-ventilation reductions
        public byte[] DeviceInfo() => Put(Put(Set(DataSetType.DeviceInfo, TimeStamp), 9, Firmware), 13, State, 80, FlowFraction, Volume, 0, TooFewPreVents, TooManyPreVents);

        public byte[] Scoring()
        {
            var b = Set(DataSetType.DataSetScoring, TimeStamp);
            Put(b, 9, U16(Compressions)); Put(b, 11, U16(Compressions - ShallowCompressions)); Put(b, 13, U16(Leaning));
            Put(b, 15, Rate, Depth, NoFlowPercent);
            return Put(b, 18, U16(Ventilations));
        }

        public byte[] Statistics()
        {
            var b = Put(Set(DataSetType.DataSetStatistics, TimeStamp), 9, 100, Release, DepthReduction, TooLow, TooHigh, PerSetCompressions, 100, 0);
            Put(b, 17, U16(Ventilations - TooMuchVolume));
            return Put(b, 19, PerSetVentilations);
        }

        /// <summary>Hands one data set to the sensor the way ScoringDataProvider does.</summary>
        public ManikinData Feed(byte[] set)
        {
            Sensor.ProcessScanRecord(DataSetBase.DeserializeDataSetType(set), DataSetBase.DeserializeTimeStamp(set), set);
            return this;
        }

        /// <summary>One complete sample one second later: device info, scoring and statistics sets.</summary>
        public ManikinData Step(int compressions, int ventilations = 0)
        {
            Compressions += compressions; Ventilations += ventilations; TimeStamp += 1000;
            return Feed(DeviceInfo()).Feed(Scoring()).Feed(Statistics());
        }
    }
}
