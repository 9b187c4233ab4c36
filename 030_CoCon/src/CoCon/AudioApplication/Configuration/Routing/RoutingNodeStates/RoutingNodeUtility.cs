/*
 * Entry point for node commands. Each method builds a new RoutingNodeState for the node's current
 * State and delegates to it. The Can methods return false when no state object can be built, which
 * happens for a null node or a State that no case matches, and OnDoubleClick then does nothing.
 */
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing.RoutingNodeStates
{
    public static class RoutingNodeUtility
    {
        #region Methods

        public static void OnDoubleClick(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext)
        {
            var state = GetNodeState(context, configContext, nodeContext);
            if (state == null)
            {
                return;
            }

            // The target state chooses the action: Backup runs BackupNode, Off runs DiableNode and
            // On runs EnableNode. For example, an On node double-clicked without Ctrl yields Off,
            // so EnableRoutingNode.DiableNode calls context.DisableNode.
            switch (state.NextStateOfDoubleClick())
            {
                case AudioRoutingNodeState.Backup:
                    state.BackupNode();
                    break;

                case AudioRoutingNodeState.Off:
                    state.DiableNode();
                    break;

                case AudioRoutingNodeState.On:
                    state.EnableNode();
                    break;
            }
        }

        public static bool CanEnableNode(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext)
        {
            var state = GetNodeState(context, configContext, nodeContext);
            if (state == null)
            {
                return false;
            }
            return state.CanEnableNode();
        }

        public static bool CanDisableNode(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext)
        {
            var state = GetNodeState(context, configContext, nodeContext);
            if (state == null)
            {
                return false;
            }
            return state.CanDisableNode();
        }

        public static bool CanBackupNode(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext)
        {
            var state = GetNodeState(context, configContext, nodeContext);
            if (state == null)
            {
                return false;
            }
            return state.CanBackupNode();
        }

        /// <summary>
        /// State is read at each call, so the object matches the node as it is now. Off maps to
        /// DiabledRoutingNode, On to EnableRoutingNode and Backup to BackupRoutingNone.
        /// </summary>
        private static RoutingNodeState GetNodeState(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext)
        {
            if (nodeContext == null)
            {
                return null;
            }
            switch (nodeContext.State)
            {
                case AudioRoutingNodeState.Off:
                    return new DiabledRoutingNode(context, configContext, nodeContext);

                case AudioRoutingNodeState.On:
                    return new EnableRoutingNode(context, configContext, nodeContext);

                case AudioRoutingNodeState.Backup:
                    return new BackupRoutingNone(context, configContext, nodeContext);
            }

            // Any other State value returns null, which the callers treat as false or as no
            // action.
            return null;
        }

        #endregion Methods
    }
}
