/*
 * Registers the group and delegate services, plus both the V1 and V2 delegates and groups
 * controllers, with Autofac under its default per-resolve lifetime. It also adds the delegate
 * mapping profile to the AutoMapper configuration. GroupManagementService is registered so
 * DelegateManagementService can receive it through its constructor.
 */
using Autofac;
using CoCon.Delegates.V1.Controllers;
using CoCon.Framework;
using AutoMapper;

// ReSharper disable once CheckNamespace
namespace CoCon.Delegates
{
    public class DelegatesModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<GroupManagementService>();
            builder.RegisterType<GroupsController>();

            builder.RegisterType<DelegateManagementService>();
            builder.RegisterType<DelegatesController>();
            builder.RegisterType<V2.Controllers.DelegatesController>();
            builder.RegisterType<V2.Controllers.GroupsController>();
        }

        public override void ConfigureMappings(IMapperConfigurationExpression cfg)
        {
            cfg.AddProfile<DelegatesMappingProfile>();
        }
    }
}
