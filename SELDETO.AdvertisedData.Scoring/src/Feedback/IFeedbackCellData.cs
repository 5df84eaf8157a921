using System;
using SELDETO.AdvertisedData.Scoring.DataCollection;

namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    /// <summary>
    /// Interface to abstract away specific implementations.
    /// Types are copied instead of re-used because these types are at this point already available outside this
    /// class library.
    /// </summary>
    public interface IFeedbackCellData
    {
        Guid? BluetoothDeviceId { get; set; }
        string SensorId { get; set; }
        bool FirmwareUpToDate { get; set; }
        string Name { get; set; }
        bool MultipleManikinsWithThisName { get; set; }
        bool AnyActivity { get; set; }
        HintOfImprovement? HintOfImprovement { get; set; }
        bool LowBattery { get; set; }
        SensorState SensorState { get; set; }
        bool SensorIsTurnedOff { get; set; }
        FeedbackCellDebugData DebugData { get; set; }
    }
}
