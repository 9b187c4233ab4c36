// Stand-in for Caliburn.Micro.Core 3.x: UI-thread marshalling (inline until the platform sets a dispatcher), the
// service locator and the logging hook, `Apply` over a sequence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Caliburn.Micro
{
    public static class Execute
    {
        /// <summary>Runs an action on the UI thread; set by the platform, inline when none is set.</summary>
        public static Action<Action> UIThreadExecutor { get; set; }

        public static void OnUIThread(this Action action)
        {
            if (UIThreadExecutor == null)
                action();
            else
                UIThreadExecutor(action);
        }

        public static Task OnUIThreadAsync(this Action action) => Task.Run(() => OnUIThread(action));

        public static void BeginOnUIThread(this Action action) => OnUIThreadAsync(action);
    }

    public static class IoC
    {
        public static Func<Type, string, object> GetInstance = (type, key) => throw new InvalidOperationException("IoC is not initialized.");
        public static Func<Type, IEnumerable<object>> GetAllInstances = type => throw new InvalidOperationException("IoC is not initialized.");
        public static Action<object> BuildUp = instance => throw new InvalidOperationException("IoC is not initialized.");

        public static T Get<T>(string key = null) => (T)GetInstance(typeof(T), key);

        public static IEnumerable<T> GetAll<T>() => GetAllInstances(typeof(T)).Cast<T>();
    }

    public static class EnumerableExtensions
    {
        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
                action(item);
        }
    }

    public interface ILog
    {
        void Info(string format, params object[] args);
        void Warn(string format, params object[] args);
        void Error(Exception exception);
    }

    public static class LogManager
    {
        private class NullLog : ILog
        {
            public void Info(string format, params object[] args) { }
            public void Warn(string format, params object[] args) { }
            public void Error(Exception exception) { }
        }

        private static readonly ILog Null = new NullLog();

        public static Func<Type, ILog> GetLog = type => Null;
    }
}
