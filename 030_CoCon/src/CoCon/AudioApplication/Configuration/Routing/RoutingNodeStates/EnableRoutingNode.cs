/*
 * Behaviour of a routing node whose State is On. Enable is never offered. Disable needs an
 * editable configuration and an unlocked node, and backup also needs AutoBackup to be off. A plain
 * double click turns the node Off.
 */
using CoCon.Client.Framework.Services.AudioRouting;
using System.Windows.Input;

namespace CoCon.AudioApplication.Configuration.Routing.RoutingNodeStates
{
    public class EnableRoutingNode : RoutingNodeState
    {
        #region Methods

        public EnableRoutingNode(RoutingViewModel context, ConfigurationViewModel configContext, RoutingNodeViewModel nodeContext) : base(context, configContext, nodeContext)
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
            if (!configContext.IsEditable || nodeContext.IsLocked)
            {
                return false;
            }
            return true;
        }

        public override void DiableNode()
        {
            context.DisableNode();
        }

        public override bool CanEnableNode()
        {
            return false;
        }

        public override void EnableNode()
        {
            //NOTHIGN TO DO
        }

        /// <summary>
        /// With Ctrl and AutoBackup off, the result is Backup. With Ctrl and AutoBackup on, it
        /// returns On, which maps to the EnableNode here that does nothing.
        /// </summary>
        public override AudioRoutingNodeState NextStateOfDoubleClick()
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                if (!context.AutoBackup)
                {
                    return AudioRoutingNodeState.Backup;
                }
                return AudioRoutingNodeState.On;
            }
            else
            {
                return AudioRoutingNodeState.Off;
            }
        }

        #endregion Methods
    }
}
