using System;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using CoConAPIPlugin.APIPluginHelper;
using CoConAPIPlugin.JsonHelper;
using SolnoRia.ClientRouter;

namespace CoConAPIPlugin.ApiImplementations
{
    /// <summary>
    /// What the API classes share: the router's host, the API clients, the answer codes and the way a
    /// request is run (JSON under the request's name, or a code; failures logged).
    /// </summary>
    public abstract class BaseApi
    {
        protected const int Success = 0;
        protected const int Failed = 1;
        protected const int Exception = -1;

        protected static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected BaseApi(IClientMangerPluginHost host, APIClientConnection clientConnection)
        {
            PluginHost = host;
            ClientConnection = clientConnection;
        }

        protected IClientMangerPluginHost PluginHost { get; }

        protected APIClientConnection ClientConnection { get; }

        /// <summary>
        /// Whether the request names this query parameter (an operation's parameter it does not name has its
        /// type's default value).
        /// </summary>
        protected bool IsIncommingRequestContainsParameter(string name)
        {
            return WebOperationContext.Current != null && WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters.AllKeys.Contains(name);
        }

        /// <summary>
        /// Refuses a request that the licence does not allow.
        /// </summary>
        protected void InvalidLicense()
        {
            throw new WebFaultException(HttpStatusCode.Forbidden);
        }

        protected string ExecuteApiFunction(string functionName, Func<object> execute)
        {
            try
            {
                return new APIParamList(functionName, execute()).ParseToJson();
            }
            catch (ApplicationException ex)
            {
                logger.Error(ex, ex.Message);
                return ex.Message;
            }
            catch (ArgumentException ex)
            {
                logger.Error(ex, ex.Message);
                return ex.Message;
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "-1";
            }
        }

        protected int ExecuteApiFunction(Func<int> func)
        {
            try
            {
                return func();
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, ex.Message);
                return Exception;
            }
        }
    }
}
