namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    /// <summary>
    /// This type refers to the type of data set sent from the device to the APP.
    /// </summary>
    public enum DataSetType
    {
        DataSetScoring = 0x0A,          // the dataset that is obtained via notifications 'DataSetScoring'
        DataSetStatistics = 0x0B,       // the dataset that is obtained via the diagnostics mode
        DeviceInfo = 0x0C,              // When read the Device Information Service
        DataSetUid = 0x0D,
        Unknown = 0x00
    }
}
