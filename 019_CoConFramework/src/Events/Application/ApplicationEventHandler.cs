namespace CoCon.Framework.Events.Application
{
    /// <summary>
    /// A handler that registers its own Handle methods with the publisher when its module starts.
    /// </summary>
    public abstract class ApplicationEventHandler
    {
        public abstract void Subscribe();
    }
}
