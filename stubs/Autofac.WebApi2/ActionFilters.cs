// Stand-in for Autofac.WebApi2: action filters registered in the container for a controller
// (AsWebApiActionFilterFor<T>) and run, resolved from the request scope, around that controller's actions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Autofac.Builder;

namespace Autofac.Integration.WebApi
{
    public interface IAutofacActionFilter
    {
        Task OnActionExecutingAsync(HttpActionContext actionContext, CancellationToken cancellationToken);

        Task OnActionExecutedAsync(HttpActionExecutedContext actionExecutedContext, CancellationToken cancellationToken);
    }

    public static class RegistrationExtensions
    {
        /// <summary>Adds the provider that puts the container's action filters into Web API's filter pipeline.</summary>
        public static void RegisterWebApiFilterProvider(this ContainerBuilder builder, HttpConfiguration configuration)
        {
            // The builder is left unused here and the default filter provider stays in place,
            // while Autofac registers its provider in the container in place of the default one.
            configuration.Services.Add(typeof(IFilterProvider), new AutofacWebApiFilterProvider());
        }

        /// <summary>Makes the component an action filter for every action of TController.</summary>
        public static IRegistrationBuilder<object, IConcreteActivatorData, SingleRegistrationStyle> AsWebApiActionFilterFor<TController>(
            this IRegistrationBuilder<object, IConcreteActivatorData, SingleRegistrationStyle> registration) where TController : IHttpController
        {
            return registration.Keyed<IAutofacActionFilter>(new ControllerFilterKey(typeof(TController)));
        }
    }

    internal sealed class ControllerFilterKey
    {
        private readonly Type _controllerType;

        public ControllerFilterKey(Type controllerType)
        {
            _controllerType = controllerType;
        }

        public override bool Equals(object obj) => obj is ControllerFilterKey other && other._controllerType == _controllerType;

        public override int GetHashCode() => _controllerType.GetHashCode();
    }

    public class AutofacWebApiFilterProvider : IFilterProvider
    {
        public IEnumerable<FilterInfo> GetFilters(HttpConfiguration configuration, HttpActionDescriptor actionDescriptor)
        {
            var controllerType = actionDescriptor.ControllerDescriptor.ControllerType;
            yield return new FilterInfo(new ActionFilterWrapper(new ControllerFilterKey(controllerType)), FilterScope.Controller);
        }

        /// <summary>
        /// Runs the filters' OnActionExecutingAsync in registration order (a filter that sets a response ends the
        /// request there), then the action, then OnActionExecutedAsync in reverse order.
        /// </summary>
        private class ActionFilterWrapper : IActionFilter
        {
            private readonly ControllerFilterKey _key;

            public ActionFilterWrapper(ControllerFilterKey key)
            {
                _key = key;
            }

            public bool AllowMultiple => true;

            public async Task<HttpResponseMessage> ExecuteActionFilterAsync(HttpActionContext actionContext, CancellationToken cancellationToken, Func<Task<HttpResponseMessage>> continuation)
            {
                var scope = (actionContext.Request.GetDependencyScope() as AutofacWebApiDependencyScope)?.LifetimeScope;
                var filters = scope == null ? new IAutofacActionFilter[0] : scope.ResolveKeyed<IEnumerable<IAutofacActionFilter>>(_key).ToArray();

                foreach (var filter in filters)
                {
                    await filter.OnActionExecutingAsync(actionContext, cancellationToken);
                    if (actionContext.Response != null)
                        return actionContext.Response;
                }

                var executedContext = new HttpActionExecutedContext(actionContext, null);
                try
                {
                    executedContext.Response = await continuation();
                }
                catch (Exception e)
                {
                    executedContext.Exception = e;
                }

                for (var i = filters.Length - 1; i >= 0; i--)
                    await filters[i].OnActionExecutedAsync(executedContext, cancellationToken);

                if (executedContext.Response == null && executedContext.Exception != null)
                    ExceptionDispatchInfo.Capture(executedContext.Exception).Throw();
                return executedContext.Response;
            }
        }
    }
}
