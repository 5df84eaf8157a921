/*
 * Settable sample metadata: sensor identity, firmware version, first receive time, first and last
 * timestamps, battery level, state and flaws.
 */
using System;
using System.Collections.Generic;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface ISample
    {
        string ManikinName { get; set; }

        string SensorId { get; set; }

        Version FirmwareVersion { get; set; }

        DateTimeOffset FirstDataReceived { get; set; }

        int FirstTimeStamp { get; set; }

        int LastTimeStamp { get; set; }

        int BatteryLevel { get; set; }

        SensorState SensorState { get; set; }

        /// <summary>
        /// A list of pairs rather than a dictionary, so order and repeated hints are kept.
        /// </summary>
        List<KeyValuePair<HintOfImprovement, float>> AllFlawsDescending { get; set; }
    }
}
