/*
 * Registers one map from each scoring record type to its DTO, all matched by property name. Nested
 * members such as Interpretation and its ScoringContext are converted through the same maps, which
 * is why the interpretation and context types are registered alongside the records.
 */
using AutoMapper;

using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Records.Dtos;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    internal class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<ScoringContext, ScoringContextDto>();
            CreateMap<PerformanceDataInterpretation, PerformanceDataInterpretationDto>();
            CreateMap<RecordBase, RecordBaseDto>();
            CreateMap<Sample, SampleDto>();
            CreateMap<IndividualResult, IndividualResultDto>();
            CreateMap<SubSessionDataSet, SubSessionDataSetDto>();
            CreateMap<IndividualSummary, IndividualSummaryDto>();
            CreateMap<SessionSummary, SessionSummaryDto>();
            CreateMap<CompleteScoringDataSet, ScoringDataSetDto>();
        }
        
    }
}
