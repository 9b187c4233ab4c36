/*
 * Behaviour of a routing node whose State is Backup, one of the three RoutingNodeState subclasses
 * that RoutingNodeUtility picks. Backup is never offered, because the node is already in that
 * state. Enable and disable are offered only when the configuration is editable, the node is
 * unlocked and AutoBackup is off. Both actions go to the RoutingViewModel.
 */
using CoCon.Client.Framework.Services.AudioRouting;
using System.Windows.Input;

namespace CoCon.AudioApplication.Configuration.Routing.RoutingNodeStates
{
    public class BackupRoutingNone : RoutingNodeState
    {
        #region Methods

        public BackupRoutingNone(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext) : base(context, configContext, nodeContext)
        {
        }

        public override bool CanBackupNode()
        {
            return false;
        }

        public override void BackupNode()
        {
            //NOTHING TO DO
        }

        public override bool CanDisableNode()
        {
            if (!configContext.IsEditable || nodeContext.IsLocked)
            {
                return false;
            }
            return !context.AutoBackup;
        }

        public override void DiableNode()
        {
            context.DisableNode();
        }

        public override bool CanEnableNode()
        {
            if (!configContext.IsEditable || nodeContext.IsLocked)
            {
                return false;
            }
            return !context.AutoBackup;
        }

        public override void EnableNode()
        {
            context.EnableNode();
        }

        /// <summary>
        /// With Ctrl held, the result is Backup. RoutingNodeUtility maps that to BackupNode, which
        /// does nothing here. Without Ctrl, the node goes Off unless AutoBackup is on, in which
        /// case Backup is returned again.
        /// </summary>
        public override AudioRoutingNodeState NextStateOfDoubleClick()
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                return AudioRoutingNodeState.Backup;
            }
            else
            {
                if (!context.AutoBackup)
                {
                    return AudioRoutingNodeState.Off;
                }
                return AudioRoutingNodeState.Backup;
            }
        }

        #endregion Methods
    }
}
