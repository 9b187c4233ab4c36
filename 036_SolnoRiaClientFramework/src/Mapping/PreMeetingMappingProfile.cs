/*
 * Registers AutoMapper maps that turn data-access entities and event-publisher messages into
 * service and client-model objects. User entities go through TranslateUser, which copies scalar
 * fields by hand and rebuilds every child collection as a new ObservableCollection of per-element
 * copies made by the private Translate helpers. Authority messages are converted by hand into
 * data-access Authority records, parsing the string identifiers, while the remaining pairs rely on
 * AutoMapper's name-based convention mapping. The maps take effect only once the profile is added
 * to a mapper configuration.
 */
using AutoMapper;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using System.Collections.ObjectModel;
using System.Linq;
using Authority = SolnoRia.DataAccess.Authority;
using CustomUserField = SolnoRia.DataAccess.CustomUserField;
using FingerprintData = SolnoRia.DataAccess.FingerprintData;

namespace SolnoRia.ClientFramework.Mapping
{
    using SolnoRia.ClientFramework.Service;
    public class PreMeetingMappingProfile : Profile
    {
        public PreMeetingMappingProfile()
        {
            // The destination argument is ignored, so every user mapping builds a new object
            // through TranslateUser, including all of its child collections.
            CreateMap<SolnoRia.DataAccess.User, Service.User>().ConvertUsing(
                (SolnoRia.DataAccess.User source, Service.User _) =>
                {
                    return TranslateUser(source);
                }
            );
            CreateMap<SolnoRia.DataAccess.Group, Service.Group>();
            // Same-type map, letting an Authority entity be mapped into another Authority
            // instance.
            CreateMap<SolnoRia.DataAccess.Authority, SolnoRia.DataAccess.Authority>();
            CreateMap<EventPublisher.VotingTemplate, Service.VotingTemplate>();
            CreateMap<EventPublisher.Language, Service.Language>();
            CreateMap<SolnoRia.DataAccess.Document, Service.Document>();

            //Create map for AuthorityInfo and AuthorityData
            CreateMap<Services.EventPublisher.AuthorityInfo, CoConServiceApiClient.Model.AuthorityInfo>();
            // Convention mapping: members are matched by name, so both message types fill the same
            // client model.
            CreateMap<Services.EventPublisher.AuthorityData, CoConServiceApiClient.Model.AuthorityInfo>();

            // int.Parse throws on a non-numeric or null Id ("12" gives 12, "a1" throws), and that
            // exception surfaces from the mapping call. The enum Type is stored as its integer
            // value, and IsExpired is always false for these messages.
            CreateMap<Services.EventPublisher.AuthorityInfo, SolnoRia.DataAccess.Authority>().ConvertUsing(
                (Services.EventPublisher.AuthorityInfo source, SolnoRia.DataAccess.Authority _) =>
                {
                    return new Authority
                    {
                        Id = int.Parse(source.Id),
                        StartTime = source.StartTime,
                        EndTime = source.EndTime,
                        BadgeNumber = source.BadgeNumber,
                        IsTimePeriod = source.IsTimePeriod,
                        MeetingId = source.MeetingId.ParseToNullableInt(),
                        Type = (int)source.Type,
                        IsExpired = false
                    };
                });

            // Unlike the AuthorityInfo conversion, no Id is copied, so the entity's Id stays 0,
            // and IsExpired comes from the message.
            CreateMap<Services.EventPublisher.AuthorityData, SolnoRia.DataAccess.Authority>().ConvertUsing(
                (Services.EventPublisher.AuthorityData source, SolnoRia.DataAccess.Authority _) =>
                {
                    return new Authority
                    {
                        StartTime = source.StartTime,
                        EndTime = source.EndTime,
                        BadgeNumber = source.BadgeNumber,
                        IsTimePeriod = source.IsTimePeriod,
                        MeetingId = source.MeetingId.ParseToNullableInt(),
                        Type = (int)source.Type,
                        IsExpired = source.IsExpired
                    };
                });
        }

        /// <summary>
        /// Static copy that returns null for null input; it is the element selector for a user's
        /// groups, so a null group becomes a null entry.
        /// </summary>
        public static Service.Group TranslateGroup(SolnoRia.DataAccess.Group source)
        {
            if (source == null)
            {
                return null;
            }

            return new Service.Group
            {
                Id = source.Id,
                Color = source.Color,
                Name = source.Name,
                ActiveFrom = source.ActiveFrom,
                ActiveUntil = source.ActiveUntil,
                VotingRight = source.VotingRight,
                VotingWeight = source.VotingWeight
            };
        }

        /// <summary>
        /// Creates a new fingerprint entity with the same values; Data is assigned, not cloned, so
        /// both objects share it if it is a reference type.
        /// </summary>
        public static SolnoRia.DataAccess.FingerprintData TranslateFingerPrintData(SolnoRia.DataAccess.FingerprintData source)
        {
            if (source == null)
            {
                return null;
            }

            return new SolnoRia.DataAccess.FingerprintData
            {
                Id = source.Id,
                Data = source.Data,
                Index = source.Index,
                UserId = source.UserId
            };
        }

        /// <summary>
        /// Null input gives null. Otherwise the scalars come from TranslateUserInfo, and each child
        /// collection is rebuilt element by element into a new ObservableCollection. Optional
        /// fields are sorted by Index first, so indexes 3, 1, 2 come out as 1, 2, 3. Every source
        /// collection must be non-null, because LINQ's OrderBy and Select throw
        /// ArgumentNullException on a null sequence; null elements are kept as null entries.
        /// </summary>
        public Service.User TranslateUser(SolnoRia.DataAccess.User source)
        {
            if (source == null)
            {
                return null;
            }

            // TranslateUserInfo has no null check of its own; the check above covers it.
            var conversionResult = TranslateUserInfo(source);
            conversionResult.PictureData = TranslateBinaryData(source.PictureData);
            conversionResult.OptionalFields =
                new ObservableCollection<OptionalField>(source.OptionalFields.OrderBy(x => x.Index).Select(TranslateOptionalField));
            conversionResult.AuthorityGivens =
                new ObservableCollection<Authority>(source.AuthorityGivens.Select(TranslateAuthority));
            conversionResult.AuthorityReceives =
                new ObservableCollection<Authority>(source.AuthorityReceives.Select(TranslateAuthority));
            conversionResult.Groups = new ObservableCollection<Group>(source.Groups.Select(TranslateGroup));
            conversionResult.CustomUserField =
                new ObservableCollection<CustomUserField>(source.CustomUserField.Select(TranslateCustomUserField));
            conversionResult.Fingerprints =
                new ObservableCollection<FingerprintData>(source.Fingerprints.Select(TranslateFingerPrintData));
            return conversionResult;
        }

        /// <summary>
        /// Copy of the picture record that returns null for null input; Data is assigned, not
        /// duplicated.
        /// </summary>
        private BinaryData TranslateBinaryData(SolnoRia.DataAccess.BinaryData source)
        {
            if (source == null)
            {
                return null;
            }

            return new BinaryData
            {
                Id = source.Id,
                Data = source.Data,
                Type = source.Type
            };
        }

        /// <summary>
        /// Copy that keeps Index, the value TranslateUser sorts optional fields on.
        /// </summary>
        private OptionalField TranslateOptionalField(SolnoRia.DataAccess.OptionalField source)
        {
            if (source == null)
            {
                return null;
            }

            return new OptionalField
            {
                Id = source.Id,
                Index = source.Index,
                Key = source.Key,
                Value = source.Value,
                IsTemplate = source.IsTemplate
            };
        }

        /// <summary>
        /// UserFrom and UserTo are assigned as they stand, so the copy refers to the same user
        /// objects rather than to translated ones.
        /// </summary>
        private Authority TranslateAuthority(SolnoRia.DataAccess.Authority source)
        {
            if (source == null)
            {
                return null;
            }

            return new Authority
            {
                Id = source.Id,
                StartTime = source.StartTime,
                EndTime = source.EndTime,
                BadgeNumber = source.BadgeNumber,
                IsTimePeriod = source.IsTimePeriod,
                MeetingId = source.MeetingId,
                IsExpired = source.IsExpired,
                UserFrom = source.UserFrom,
                UserTo = source.UserTo
            };
        }

        private CustomUserField TranslateCustomUserField(SolnoRia.DataAccess.CustomUserField source)
        {
            if (source == null)
            {
                return null;
            }

            return new CustomUserField
            {
                Id = source.Id,
                DefaultName = source.DefaultName,
                Value = source.Value
            };
        }

        /// <summary>
        /// Copies scalar fields only, with Password carried over as stored. The picture and the
        /// collections are not set here, so calling this method alone yields a user without them.
        /// </summary>
        private Service.User TranslateUserInfo(SolnoRia.DataAccess.User source)
        {
            return new Service.User
            {
                Id = source.Id,
                IsTemporary = source.IsTemporary,
                Name = source.Name,
                MiddleName = source.MiddleName,
                FirstName = source.FirstName,
                DateCreated = source.DateCreated,
                DateLastModified = source.DateLastModified,
                Street = source.Street,
                StreetNumber = source.StreetNumber,
                PostCode = source.PostCode,
                City = source.City,
                Country = source.Country,
                BadgeNumber = source.BadgeNumber,
                BackupBadgeNumber = source.BackupBadgeNumber,
                Title = source.Title,
                BadgeValidFrom = source.BadgeValidFrom,
                BadgeValidUntil = source.BadgeValidUntil,
                UserId = source.UserId,
                ActiveFrom = source.ActiveFrom,
                ActiveUntil = source.ActiveUntil,
                BirthDate = source.BirthDate,
                District = source.District,
                Biography = source.Biography,
                VotingWeight = source.VotingWeight,
                HaveVotingRight = source.HaveVotingRight,
                VotingRightByGroup = source.VotingRightByGroup,
                UserName = source.UserName,
                Password = source.Password,
                Email = source.Email,
                PhoneNumber = source.PhoneNumber,
                Profile = source.Profile,
                PinId = source.PinId,
                PicturePath = source.PicturePath,
                NumericKeypadData = source.NumericKeypadData,
                AuthorityBadgeNumber = source.AuthorityBadgeNumber,
                DefaultNameplateLayout = source.DefaultNameplateLayout
            };
        }
    }
}
