/*
 * Abstract base that holds an audio item of type T and requires subclasses to supply its display
 * name, type label and selection flag.
 */
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    public abstract class AudioPutViewModel<T>
    {
        public T AudioPut { get; set; }

        public abstract string Name { get; }

        public abstract string TypeName { get; }

        public abstract bool IsSelected { get; set; }

        protected AudioPutViewModel()
        {
        }
    }
}
