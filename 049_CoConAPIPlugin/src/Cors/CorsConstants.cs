/*
 * Holds the HTTP header names used for CORS: the request's Origin header, the preflight request
 * headers and the Access-Control-Allow response headers.
 */
namespace CoConAPIPlugin.Cors
{
	internal class CorsConstants
	{
		internal const string Origin = "Origin";
		internal const string AccessControlAllowOrigin = "Access-Control-Allow-Origin";
		internal const string AccessControlRequestMethod = "Access-Control-Request-Method";
		internal const string AccessControlRequestHeaders = "Access-Control-Request-Headers";
		internal const string AccessControlAllowMethods = "Access-Control-Allow-Methods";
		internal const string AccessControlAllowHeaders = "Access-Control-Allow-Headers";
	}
}
