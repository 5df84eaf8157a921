namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public enum SensorState
    {
        ///<summary>Report no activity, this is different from inactive as inactive indicates
        ///the device is actively powered off</summary>
        Unknown = 0,
        InProgress = 14,

        /// <summary>Powered off</summary>
        InActive = 15
    }
}
