/*
 * Abstract base for the per-state node behaviours. Each subclass answers whether enable, disable
 * and backup are allowed, and which state a double click leads to. It works from the three
 * contexts that this constructor stores. RoutingNodeUtility creates a new instance for each query,
 * and the subclasses shown only read the fields.
 */
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing.RoutingNodeStates
{
    public abstract class RoutingNodeState
    {
        #region Fields
        /// <summary>
        /// The subclasses read AutoBackup from context and send their actions to it. IsEditable
        /// comes from configContext, and IsLocked comes from nodeContext.
        /// </summary>
        protected RoutingViewModel context;
        protected ConfigurationViewModel configContext;
        protected RoutingNodeViewModel nodeContext;
        #endregion Fields

        #region Methods
        public abstract AudioRoutingNodeState NextStateOfDoubleClick();
        public abstract bool CanEnableNode();
        public abstract void EnableNode();
        public abstract bool CanDisableNode();
        public abstract void DiableNode();
        public abstract bool CanBackupNode();
        public abstract void BackupNode();
        #endregion Methods

        protected RoutingNodeState(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext)
        {
            this.context = context;
            this.configContext = configContext;
            this.nodeContext = nodeContext;
        }
    }
}
