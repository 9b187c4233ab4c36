/*
 * Autofac registrations that wire the ERS module, service and controller together.
 */
using Autofac;
using CoCon.Framework;

namespace CoCon.Recording
{
    public class RecordingModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<RecordingErsModule>();

            builder.RegisterType<RecordingService>()
                .As<IRecordingService>()
                .SingleInstance()
                .AutoActivate();

            builder.RegisterType<RecordingController>();
        }
    }
}
