// Stand-in for Microsoft.AspNet.WebApi.Versioning.ApiExplorer: Web API's ApiExplorer run once per API version
// (only the actions that serve it), its descriptions grouped by version under a formatted group name.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Web.Http.Routing;
using Microsoft.Web.Http.Description;
using Microsoft.Web.Http.Versioning;

namespace Microsoft.Web.Http.Description
{
    /// <summary>
    /// Only the group name format is offered, while the library's options also include others, such
    /// as substituting the API version into the URL.
    /// </summary>
    public class ApiExplorerOptions
    {
        /// <summary>The ApiVersion format of group names, e.g. "'v'VVV" gives v1, v1.1.</summary>
        public string GroupNameFormat { get; set; }
    }

    public class ApiDescriptionGroup
    {
        public ApiDescriptionGroup(ApiVersion apiVersion, string name)
        {
            ApiVersion = apiVersion;
            Name = name;
        }

        public ApiVersion ApiVersion { get; }
        public string Name { get; }
        public Collection<ApiDescription> ApiDescriptions { get; } = new Collection<ApiDescription>();
    }

    public class ApiDescriptionGroupCollection : Collection<ApiDescriptionGroup>
    {
    }

    public class VersionedApiExplorer : IApiExplorer
    {
        internal static readonly ConditionalWeakTable<ApiDescription, ApiDescriptionGroup> Groups = new ConditionalWeakTable<ApiDescription, ApiDescriptionGroup>();

        private readonly HttpConfiguration _configuration;
        private readonly ApiExplorerOptions _options;
        private readonly Lazy<ApiDescriptionGroupCollection> _groups;

        public VersionedApiExplorer(HttpConfiguration configuration, ApiExplorerOptions options)
        {
            _configuration = configuration;
            _options = options;
            _groups = new Lazy<ApiDescriptionGroupCollection>(Explore);
        }

        /// <summary>Built on first use, when the routes are mapped.</summary>
        public ApiDescriptionGroupCollection ApiDescriptions => _groups.Value;

        Collection<ApiDescription> IApiExplorer.ApiDescriptions =>
            new Collection<ApiDescription>(ApiDescriptions.SelectMany(g => g.ApiDescriptions).ToList());

        private ApiDescriptionGroupCollection Explore()
        {
            _configuration.EnsureInitialized();
            var defaultVersion = DefaultVersion(_configuration);
            // Versions come only from [ApiVersion], [MapToApiVersion] and the default, while the
            // library also counts conventions, version-neutral controllers and deprecated
            // versions.
            var versions = _configuration.Services.GetHttpControllerSelector().GetControllerMapping().Values
                .SelectMany(c => ApiVersionMapping.Declared(c, defaultVersion)
                    .Concat(c.ControllerType.GetMethods().SelectMany(m => m.GetCustomAttributes(typeof(MapToApiVersionAttribute), false))
                        .Select(a => ((MapToApiVersionAttribute)a).Version)))
                .Distinct().OrderBy(v => v);

            var groups = new ApiDescriptionGroupCollection();
            foreach (var version in versions)
            {
                var group = new ApiDescriptionGroup(version, _options.GroupNameFormat == null ? version.ToString() : version.ToString(_options.GroupNameFormat));
                // Route templates are explored as they stand, with any version parameter left in
                // place, where the library can substitute the version into the URL when its
                // options ask for it.
                foreach (var description in new SingleVersionApiExplorer(_configuration, version, defaultVersion).ApiDescriptions)
                {
                    group.ApiDescriptions.Add(description);
                    Groups.Add(description, group);
                }
                groups.Add(group);
            }
            return groups;
        }

        internal static ApiVersion DefaultVersion(HttpConfiguration configuration) =>
            configuration.Properties.TryGetValue(typeof(ApiVersioningOptions), out var options)
                ? ((ApiVersioningOptions)options).DefaultApiVersion : ApiVersion.Default;

        private class SingleVersionApiExplorer : ApiExplorer
        {
            private readonly ApiVersion _version;
            private readonly ApiVersion _defaultVersion;

            public SingleVersionApiExplorer(HttpConfiguration configuration, ApiVersion version, ApiVersion defaultVersion) : base(configuration)
            {
                _version = version;
                _defaultVersion = defaultVersion;
            }

            public override bool ShouldExploreAction(string actionVariableValue, HttpActionDescriptor actionDescriptor, IHttpRoute route) =>
                base.ShouldExploreAction(actionVariableValue, actionDescriptor, route)
                && ApiVersionMapping.Mapped(actionDescriptor, _defaultVersion).Contains(_version);
        }
    }

    public static class VersionedApiDescriptionExtensions
    {
        /// <summary>The name of the version group the description was explored in, or null.</summary>
        public static string GetGroupName(this ApiDescription apiDescription) =>
            VersionedApiExplorer.Groups.TryGetValue(apiDescription, out var group) ? group.Name : null;
    }
}

namespace System.Web.Http
{
    public static class VersionedApiExplorerConfigurationExtensions
    {
        /// <summary>Replaces the configuration's IApiExplorer with the versioned one and returns it.</summary>
        public static VersionedApiExplorer AddVersionedApiExplorer(this HttpConfiguration configuration, Action<ApiExplorerOptions> setupAction)
        {
            var options = new ApiExplorerOptions();
            setupAction(options);
            var explorer = new VersionedApiExplorer(configuration, options);
            configuration.Services.Replace(typeof(IApiExplorer), explorer);
            return explorer;
        }
    }
}
