/*
 * Wires the nameplate feature into Autofac: the LiteDB layout collection, the bitmap generator,
 * the font style manager, the controller guarded by a license filter, and a database upgrade step
 * for the same repository. It also maps stored layout details to layout data for PATCH.
 */
using Autofac;
using Autofac.Integration.WebApi;
using AutoMapper;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using CoCon.Framework.Licensing;
using BelroVik.Nameplates.Models;
using BelroVik.Nameplates.UpgradeLiteDB;
using LiteDB;

namespace BelroVik.Nameplates
{
    public class NameplatesModule : ModuleBase
    {
        private const string NameplateRepositoryName = "Nameplates.Repository";

        protected override void Load(ContainerBuilder builder)
        {
            // The native ImageMagick library must be loaded before any MagickImage is created.
            MagickNativeLibrary.Load();
            // A shared connection lets several LiteDatabase instances open the same file; one is
            // created each time the collection is resolved.
            builder.Register(context => new LiteDatabase(new ConnectionString(context.Resolve<global::Configuration.IConfigurationProvider>().GetDatabaseFilePath(NameplateRepositoryName)) { Connection = ConnectionType.Shared }).GetCollection<NameplateLayoutDetails>("nameplatelayouts"));

            builder.RegisterType<NameplateBitmapGenerator>();
            // The style manager is a single instance because it holds only fixed lookup tables.
            builder.RegisterType<NameplateFontStyleManager>().SingleInstance();

            builder.RegisterType<NameplatesController>();
            // The license filter runs for every action of this controller, once per request.
            builder.Register(c => new LicenseValidationFilter("Nameplate", c.Resolve<SolnoRia.ClientFramework.Service.ICoCoSService>())).AsWebApiActionFilterFor<NameplatesController>().InstancePerRequest();

            builder.RegisterType<UpgradeLiteDB103>().As<CoCon.Framework.UpdateLiteDB.IUpdateLiteDB>().WithParameter("repositoryName", NameplateRepositoryName);
        }

        public override void ConfigureMappings(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<NameplateLayoutDetails, NameplateLayoutData>();
        }
    }
}
