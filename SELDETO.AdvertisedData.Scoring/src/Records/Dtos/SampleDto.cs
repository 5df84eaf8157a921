/*
 * Transport form of Sample, filled by the Sample to SampleDto map: the stored base figures plus
 * manikin name, sensor id, firmware version, time stamps, battery level and sensor state.
 * AllFlawsDescending starts null and holds a value only after mapping or an explicit set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    public class SampleDto : RecordBaseDto, ISample
    { 
        public string ManikinName { get; set; }
        public string SensorId { get; set; }
        public Version FirmwareVersion{ get; set; }
        public DateTimeOffset FirstDataReceived { get; set; }
        public int FirstTimeStamp { get; set; }
        public int LastTimeStamp { get; set; }
        public int BatteryLevel { get; set; }
        public SensorState SensorState { get; set; }
        public List<KeyValuePair<HintOfImprovement, float>> AllFlawsDescending { get; set; } = null;
    }
}
