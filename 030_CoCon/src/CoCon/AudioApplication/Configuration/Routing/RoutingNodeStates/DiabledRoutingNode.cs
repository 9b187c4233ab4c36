/*
 * Behaviour of a routing node whose State is Off. Disable is never offered. Enable needs an
 * editable configuration and an unlocked node. Backup also needs AutoBackup to be off. A plain
 * double click turns the node On, and a Ctrl double click aims for Backup.
 */
using CoCon.Client.Framework.Services.AudioRouting;
using System.Windows.Input;

namespace CoCon.AudioApplication.Configuration.Routing.RoutingNodeStates
{
    public class DiabledRoutingNode : RoutingNodeState
    {
        #region Methods

        public DiabledRoutingNode(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext) : base(context, configContext, nodeContext)
        {
        }

        public override bool CanBackupNode()
        {
            if (!configContext.IsEditable || nodeContext.IsLocked)
            {
                return false;
            }
            return !context.AutoBackup;
        }

        public override void BackupNode()
        {
            context.BackupNode();
        }

        public override bool CanDisableNode()
        {
            return false;
        }

        public override void DiableNode()
        {
            //NOTHING TO DO
        }

        public override bool CanEnableNode()
        {
            if (!configContext.IsEditable || nodeContext.IsLocked)
            {
                return false;
            }
            return true;
        }

        public override void EnableNode()
        {
            context.EnableNode();
        }

        /// <summary>
        /// Example: with Ctrl held and AutoBackup on, this returns Off. OnDoubleClick then calls
        /// DiableNode, which does nothing for this state, so the click leaves the node unchanged.
        /// </summary>
        public override AudioRoutingNodeState NextStateOfDoubleClick()
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                if (!context.AutoBackup)
                {
                    return AudioRoutingNodeState.Backup;
                }
                return AudioRoutingNodeState.Off;
            }
            else
            {
                return AudioRoutingNodeState.On;
            }
        }

        #endregion Methods
    }
}
