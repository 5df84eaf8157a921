using System;
using System.Collections.Generic;

using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    /// <summary>
    /// The Sample is the bare minimum amount of information that need to be available for results logging
    /// it basically resembles the AdvertisedData - so that scoring data can be attached to it, whenever the amount
    /// of data is sufficient.
    /// </summary>
    public class Sample : RecordBase, ISample
    { 
        /// <summary>
        /// Identity and sensor metadata are stored directly on the sample, while performance
        /// figures come from the inherited Interpretation.
        /// </summary>
        public string ManikinName { get; set; }
        public string SensorId { get; set; }
        public Version FirmwareVersion{ get; set; }
        public DateTimeOffset FirstDataReceived { get; set; }
        public int FirstTimeStamp { get; set; }
        public int LastTimeStamp { get; set; }
        public int BatteryLevel { get; set; }
        public SensorState SensorState { get; set; }
        /// <summary>
        /// Null by default; nothing in DummyData fills it, so mapped DTOs carry null as well.
        /// </summary>
        public List<KeyValuePair<HintOfImprovement, float>> AllFlawsDescending { get; set; } = null;
    }
}
