/*
 * Contract for a named module on a port that extends Autofac's module, with start, stop and resume
 * hooks plus Swagger and AutoMapper setup.
 */
using Autofac.Core;

using AutoMapper;

using Swashbuckle.Application;

namespace CoCon.Framework
{
    public interface IModule : Autofac.Core.IModule
    {
        string Name { get; }

        int Port { get; }

        void Start(IApplicationContext context);
        void ConfigureSwagger(SwaggerDocsConfig c);
        void ConfigureMappings(IMapperConfigurationExpression cfg);

        void Stop();

        void Resume();
    }
}
