// Stand-in for Microsoft.AspNet.WebApi.Versioning: an API version "major[.minor][-status]", the attributes that
// declare which versions a controller or action serves, and the rule that maps an action to a version.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Http.Controllers;

namespace Microsoft.Web.Http
{
    public class ApiVersion : IEquatable<ApiVersion>, IComparable<ApiVersion>
    {
        public ApiVersion(int majorVersion, int minorVersion, string status = null)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            Status = string.IsNullOrEmpty(status) ? null : status;
        }

        public static ApiVersion Default { get; } = new ApiVersion(1, 0);

        public int MajorVersion { get; }
        public int MinorVersion { get; }
        public string Status { get; }

        public static ApiVersion Parse(string text) =>
            TryParse(text, out var version) ? version : throw new FormatException($"'{text}' is not a valid API version.");

        /// <summary>
        /// Only major[.minor][-status] is accepted, so a date group version, which the library
        /// accepts, is rejected here: the text after its first dash holds further dashes, which are
        /// not letters or digits.
        /// </summary>
        public static bool TryParse(string text, out ApiVersion version)
        {
            version = null;
            if (string.IsNullOrEmpty(text))
                return false;
            var dash = text.IndexOf('-');
            var numbers = (dash < 0 ? text : text.Substring(0, dash)).Split('.');
            var status = dash < 0 ? null : text.Substring(dash + 1);
            int minor = 0;
            if (numbers.Length > 2 || !int.TryParse(numbers[0], out var major) || major < 0
                || (numbers.Length == 2 && (!int.TryParse(numbers[1], out minor) || minor < 0))
                || (status != null && (status.Length == 0 || !status.All(char.IsLetterOrDigit))))
                return false;
            version = new ApiVersion(major, minor, status);
            return true;
        }

        /// <summary>
        /// Formats with 'literal' text and V (major), VV (major.minor), VVV (major, minor when not 0, status),
        /// VVVV (major.minor and status).
        /// </summary>
        public string ToString(string format)
        {
            // Only quoted text and runs of V are read as format, while other format letters that
            // the library defines, such as those for a date group version, are copied here as
            // plain text.
            var text = new StringBuilder();
            for (var i = 0; i < format.Length;)
            {
                if (format[i] == '\'')
                {
                    var end = format.IndexOf('\'', i + 1);
                    if (end < 0) end = format.Length;
                    text.Append(format, i + 1, end - i - 1);
                    i = end + 1;
                }
                else if (format[i] == 'V')
                {
                    var count = 0;
                    while (i < format.Length && format[i] == 'V') { count++; i++; }
                    text.Append(MajorVersion);
                    if (count == 2 || count >= 4 || (count == 3 && MinorVersion != 0))
                        text.Append('.').Append(MinorVersion);
                    if (count >= 3 && Status != null)
                        text.Append('-').Append(Status);
                }
                else
                    text.Append(format[i++]);
            }
            return text.ToString();
        }

        public override string ToString() => ToString("VVVV");

        public bool Equals(ApiVersion other) => other != null && MajorVersion == other.MajorVersion
            && MinorVersion == other.MinorVersion && string.Equals(Status, other.Status, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => Equals(obj as ApiVersion);

        public override int GetHashCode() => (MajorVersion * 397) ^ MinorVersion ^ (Status?.ToUpperInvariant().GetHashCode() ?? 0);

        public int CompareTo(ApiVersion other)
        {
            var result = MajorVersion.CompareTo(other.MajorVersion);
            if (result == 0) result = MinorVersion.CompareTo(other.MinorVersion);
            if (result == 0 && !Equals(other)) result = Status == null ? 1 : other.Status == null ? -1 : string.Compare(Status, other.Status, StringComparison.OrdinalIgnoreCase);
            return result;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ApiVersionAttribute : Attribute
    {
        public ApiVersionAttribute(string version)
        {
            Version = ApiVersion.Parse(version);
        }

        public ApiVersion Version { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class MapToApiVersionAttribute : Attribute
    {
        public MapToApiVersionAttribute(string version)
        {
            Version = ApiVersion.Parse(version);
        }

        public ApiVersion Version { get; }
    }

    public static class ApiVersionMapping
    {
        /// <summary>The versions a controller declares; one without [ApiVersion] serves the default version.</summary>
        public static IReadOnlyList<ApiVersion> Declared(HttpControllerDescriptor controller, ApiVersion defaultVersion)
        {
            var versions = controller.GetCustomAttributes<ApiVersionAttribute>(false).Select(a => a.Version).Distinct().ToList();
            return versions.Count == 0 ? new[] { defaultVersion } : (IReadOnlyList<ApiVersion>)versions;
        }

        /// <summary>An action with [MapToApiVersion] serves only those versions, any other the versions of its controller.</summary>
        public static IReadOnlyList<ApiVersion> Mapped(HttpActionDescriptor action, ApiVersion defaultVersion)
        {
            var versions = action.GetCustomAttributes<MapToApiVersionAttribute>(false).Select(a => a.Version).Distinct().ToList();
            return versions.Count == 0 ? Declared(action.ControllerDescriptor, defaultVersion) : versions;
        }
    }
}
