/*
 * Registers the controller and a factory for its ILiteStorage. The factory opens the LiteDB file
 * at the configured "Resources.Repository" path in shared connection mode and hands out that
 * database's FileStorage.
 */
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using Configuration;
using LiteDB;

namespace CoCon.Resources
{
    public class ResourcesModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(context => new LiteRepository(new ConnectionString(context.Resolve<IConfigurationProvider>().GetDatabaseFilePath("Resources.Repository")) { Connection = ConnectionType.Shared }).Database.FileStorage);

            builder.RegisterType<ResourcesController>();
        }
    }
}
