/*
 * Registers the voting controllers and VotingTranslator with Autofac, and places a per-request
 * license check for the "Voting" feature in front of the actions of both controllers.
 */
using System.Web.Http.ModelBinding;
using Autofac;
using Autofac.Integration.WebApi;
using SolnoRia.ClientFramework.Service;
using CoCon.Framework;
using CoCon.Framework.Licensing;

namespace CoCon.Voting
{
    public class VotingModule: ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each controller gets its own filter registration, and ICoCoSService is resolved from
            // the request scope to build it.
            builder.Register(c => new LicenseValidationFilter("Voting", c.Resolve<ICoCoSService>()))
                .AsWebApiActionFilterFor<VotingSessionsController>()
                .InstancePerRequest();

            builder.Register(c => new LicenseValidationFilter("Voting", c.Resolve<ICoCoSService>()))
                .AsWebApiActionFilterFor<VotingAgendaItemsController>()
                .InstancePerRequest();
			builder.RegisterType<VotingSessionsController>();
            builder.RegisterType<VotingAgendaItemsController>();
            builder.RegisterType<VotingTranslator>();
        }
    }
}
