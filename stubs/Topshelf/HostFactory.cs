// Stand-in for Topshelf: runs the configured service in the console, from WhenStarted until Ctrl+C, the end
// of standard input or HostControl.Stop, then calls WhenStopped. Installing as a system service is not offered.
using System;
using System.Threading;

namespace Topshelf
{
    public enum TopshelfExitCode
    {
        Ok = 0,
        ServiceControlRequestFailed = 1067,
        StartServiceFailed = 1064,
        StopServiceFailed = 1065,
    }

    public enum PowerEventCode
    {
        QuerySuspend = 0,
        QuerySuspendFailed = 2,
        Suspend = 4,
        ResumeCritical = 6,
        ResumeSuspend = 7,
        BatteryLow = 9,
        PowerStatusChange = 10,
        OemEvent = 11,
        ResumeAutomatic = 18,
    }

    public interface PowerEventArguments
    {
        PowerEventCode EventCode { get; }
    }

    public interface HostControl
    {
        void RequestAdditionalTime(TimeSpan timeRemaining);
        void Stop();
    }

    public interface HostSettings
    {
        string ServiceName { get; }
    }

    public static class HostFactory
    {
        /// <summary>
        /// Command-line arguments are never read here, and the service always runs in this console;
        /// Topshelf's Run also parses arguments such as install, uninstall, start and stop, and
        /// runs under the service control manager when Windows starts the program as a service.
        /// </summary>
        public static TopshelfExitCode Run(Action<HostConfigurator> configure)
        {
            var configurator = new HostConfigurator();
            configure(configurator);
            return configurator.ServiceHandle == null
                ? TopshelfExitCode.StartServiceFailed
                : new ConsoleRunner(configurator.ServiceHandle).Run(configurator);
        }
    }

    public class HostConfigurator : HostSettings
    {
        internal IServiceHandle ServiceHandle { get; private set; }

        /// <summary>Lets WhenPowerEvent handlers be called; the console host itself receives no power events.</summary>
        internal bool PowerEventsEnabled { get; private set; }

        public string ServiceName { get; private set; } = AppDomain.CurrentDomain.FriendlyName;

        public void SetServiceName(string name) => ServiceName = name;

        public void EnablePowerEvents() => PowerEventsEnabled = true;

        public void Service<T>(Action<ServiceConfigurator<T>> configure) where T : class
        {
            var service = new ServiceConfigurator<T>();
            configure(service);
            ServiceHandle = service;
        }
    }

    internal interface IServiceHandle
    {
        void Construct(HostSettings settings);
        void Start(HostControl control);
        void Stop(HostControl control);
    }

    internal class ConsoleRunner : HostControl
    {
        private readonly ManualResetEventSlim _stopRequested = new ManualResetEventSlim();
        private readonly IServiceHandle _service;

        public ConsoleRunner(IServiceHandle service)
        {
            _service = service;
        }

        public TopshelfExitCode Run(HostSettings settings)
        {
            try
            {
                _service.Construct(settings);
                _service.Start(this);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"The service failed to start: {e}");
                return TopshelfExitCode.StartServiceFailed;
            }

            Console.WriteLine("The service is now running, press Control+C to exit.");
            ConsoleCancelEventHandler cancel = (s, e) => { e.Cancel = true; Stop(); };
            Console.CancelKeyPress += cancel;
            new Thread(() => { while (Console.In.ReadLine() != null) { } Stop(); }) { IsBackground = true }.Start();
            _stopRequested.Wait();
            Console.CancelKeyPress -= cancel;

            try
            {
                _service.Stop(this);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"The service failed to stop: {e}");
                return TopshelfExitCode.StopServiceFailed;
            }
            return TopshelfExitCode.Ok;
        }

        public void RequestAdditionalTime(TimeSpan timeRemaining)
        {
        }

        public void Stop() => _stopRequested.Set();
    }

    public class ServiceConfigurator<T> : IServiceHandle where T : class
    {
        private Func<HostSettings, T> _factory;
        private Action<T> _start;
        private Action<T> _stop;
        private Func<T, HostControl, PowerEventArguments, bool> _powerEvent;
        private T _service;

        public void ConstructUsing(Func<HostSettings, T> factory) => _factory = factory;
        public void ConstructUsing(Func<T> factory) => _factory = s => factory();
        public void WhenStarted(Action<T> start) => _start = start;
        public void WhenStopped(Action<T> stop) => _stop = stop;
        public void WhenPowerEvent(Func<T, HostControl, PowerEventArguments, bool> powerEvent) => _powerEvent = powerEvent;

        void IServiceHandle.Construct(HostSettings settings) =>
            _service = (_factory ?? throw new InvalidOperationException("ConstructUsing was not called."))(settings);

        void IServiceHandle.Start(HostControl control) => _start?.Invoke(_service);
        void IServiceHandle.Stop(HostControl control) => _stop?.Invoke(_service);
    }
}
