/*
 * Holds the single AutoMapper instance for this assembly, built on first use from MappingProfile;
 * the default Lazy mode builds it only once even when threads race for it.
 */
using System;
using AutoMapper;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    internal static class Mapping
    {
        public static IMapper Mapper => LazyMapper.Value;

        private static readonly Lazy<IMapper> LazyMapper = new Lazy<IMapper>(() =>
        {
            var config = new MapperConfiguration(cfg =>
            {
                // Selects properties by public getter, so RecordBase's getter-only computed
                // figures are read and copied into the DTOs' settable properties.
                cfg.ShouldMapProperty = p => p.GetMethod.IsPublic;
                cfg.AddProfile<MappingProfile>();
            });
            return config.CreateMapper();
        });
    }
}
