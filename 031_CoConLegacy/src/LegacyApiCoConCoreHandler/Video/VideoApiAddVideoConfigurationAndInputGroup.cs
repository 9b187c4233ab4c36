/*
 * Legacy video API routes that add a video configuration or add an input group to one, each a
 * filter that claims the Model/Method pair paired with a handler that edits VideoErsModule data.
 * Both filters match Model "Video" and their method name case-insensitively. A new configuration
 * always gets six enabled streams and one empty "SDI" input group, with an id one above the
 * highest existing id. A new input group is appended to an existing configuration with an id one
 * above its highest group id. Both handlers answer HTTP 200 with "0" on success and "-1" on any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using CoCon.Video.Data;
using Newtonsoft.Json;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    /// <summary>
    /// Claims Video/AddVideoConfiguration, so the request reaches
    /// VideoApiAddVideoConfigurationHandler.
    /// </summary>
    public class VideoApiAddVideoConfigurationFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "AddVideoConfiguration";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase) &&
                   Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }

    class VideoApiAddVideoConfigurationHandler : ILegacyApiHandler
    {
        /// <summary>
        /// Provides both the existing configurations, used to pick the next id, and the store the
        /// new configuration is saved to.
        /// </summary>
        private readonly VideoErsModule _module;

        public VideoApiAddVideoConfigurationHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var videoStreams = new List<VideoStream>();
                var videoInputGroups = new List<VideoInputGroup>();

                var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);
                var configurationName = legacyApiRequest.QueryNameValues["Name"];
                var description= legacyApiRequest.QueryNameValues["Description"];
                var videoConfigurations = (await _module.GetAllConfigurations()).OrderBy(x => x.Id).ToList();

                // Builds streams 1 to 6, named Str_1 to Str_6, each enabled and tied to input
                // group 0 with no selector groups.
                for (var i = 1; i < 7; i++)
                {
                    VideoStream videoStream = new VideoStream
                    {
                        id=i,
                        inputGroup=0,
                        isEnabled=true,
                        name= "Str_"+ i,
                        selectorGroups=new int[] { }
                    };
                    videoStreams.Add(videoStream);
                }

                // Group id 0 matches the inputGroup value given to every stream above.
                VideoInputGroup videoInputGroup = new VideoInputGroup()
                {
                    id = 0,
                    inputs = new int[] { },
                    name = "SDI",
                    type = "normal"
                };

                videoInputGroups.Add(videoInputGroup);

                VideoConfiguration videoConfiguration;
                // The branches differ only in id. No configurations gives id 0. Existing ids 0, 2
                // and 5 are sorted, so Last() is 5 and the new id is 6.
                if (videoConfigurations.Count == 0)
                {
                    videoConfiguration = new VideoConfiguration
                    {
                        id = 0,                      
                        name = configurationName,
                        description = description,
                        inputGroups = videoInputGroups,
                        selectorGroups = new List<VideoSelectorGroup>(),
                        videoStreams = videoStreams
                    };
                }
                else
                {
                    videoConfiguration = new VideoConfiguration
                    {
                        id = videoConfigurations.Last().Id + 1,                      
                        name = configurationName,
                        description = description,
                        inputGroups = videoInputGroups,
                        selectorGroups = new List<VideoSelectorGroup>(),
                        videoStreams = videoStreams
                    };
                }

                await _module.SaveConfiguration(videoConfiguration);

                var response = await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "0");
                return response;
            }
            catch (Exception)
            {
                // Any failure, such as a missing Name or Description key or an error from the
                // module, is still reported as HTTP 200 and told apart from success only by the
                // "-1" body.
                var response = await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
                return response;
            }
        }
    }

    /// <summary>
    /// Claims Video/AddVideoInputGroup, so the request reaches VideoApiAddVideoInputGroupHandler.
    /// </summary>
    public class VideoApiAddVideoInputGroupFilter : IRouterFilter
    {
        private static readonly string Model = "Video";
        private static readonly string Method = "AddVideoInputGroup";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            return Model.Equals(legacyApiRequest.Model, StringComparison.InvariantCultureIgnoreCase) &&
                   Method.Equals(legacyApiRequest.Method, StringComparison.InvariantCultureIgnoreCase);
        }
    }

    class VideoApiAddVideoInputGroupHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiAddVideoInputGroupHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);
                // A missing or non-numeric ConfigurationId throws here and ends in the "-1" reply
                // below.
                int configurationId= int.Parse(legacyApiRequest.QueryNameValues["ConfigurationId"]);
                var inputGroupName = legacyApiRequest.QueryNameValues["GroupName"];

                // Get configuration
                VideoConfiguration videoConfiguration = await _module.GetConfiguration(configurationId);
                // A null result or an id of -1 both count as a configuration that does not exist.
                if (videoConfiguration == null || videoConfiguration.id == -1)
                {
                    throw new ApplicationException($"Video configuration, configurationId = {configurationId} not exists");
                }

                // The sorted copy is used only to find the highest id. With groups 0 and 3, the
                // new group gets id 4, and with no groups it gets 0.
                var inputGroupes = videoConfiguration.inputGroups.OrderBy(x => x.id).ToList();

                VideoInputGroup videoInputGroup;
                if (inputGroupes.Count == 0)
                {
                    videoInputGroup = new VideoInputGroup
                    {
                        id = 0,
                        inputs = new int[] { },
                        name = inputGroupName,
                        type = "normal"
                    };
                }
                else
                {
                    videoInputGroup = new VideoInputGroup
                    {
                        id = inputGroupes.Last().id + 1,
                        inputs = new int[] { },
                        name = inputGroupName,
                        type = "normal"
                    };
                }

                // Appends to the configuration's own list, not the sorted copy, so the save below
                // includes the new group.
                videoConfiguration.inputGroups.Add(videoInputGroup);

                // Save configuration
                await _module.SaveConfiguration(videoConfiguration);

                // Get configuration
                await _module.GetConfiguration(configurationId);

                var response = await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "0");
                return response;
            }
            catch (Exception)
            {
                // As with AddVideoConfiguration, errors return HTTP 200 and are signalled only by
                // the "-1" body.
                var response = await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
                return response;
            }
        }
    }
}
