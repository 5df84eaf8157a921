namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    public enum HintOfImprovement
    {
        CompressDeeper,
        CompressionCycles,
        IncompleteRelease,
        FlowFraction,

        CompressionTooDeep, // CompressDeeper
        TooHighRate,
        TooLowRate,

        /// <summary>
        /// indicates something is good enough
        /// </summary>
        Good,

        VentilationCycles, // VentilationsPerSet
        
        VentilationVolume,  // ExcessiveVentilationVolume
        VentilationVolumeGood,  // no bad volume
                        
        PreVentsTooFewScoreReduction,
        PreVentsTooManyScoreReduction,

        UnKnown
    }
}
