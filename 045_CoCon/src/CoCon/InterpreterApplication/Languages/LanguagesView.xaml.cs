/*
 * Code-behind for a languages grid. When it is built with an event aggregator, it subscribes to
 * NewLanguageCommand and answers each one by queueing RadGridView commands that start inserting a
 * new row into the MyLanguages grid.
 */
using System;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Caliburn.Micro;
using CoCon.Client.Framework.Resources.Localization;
using Newtonsoft.Json;
using Application = System.Windows.Application;

namespace CoCon.InterpreterApplication.Languages
{
    internal class IsoLanguageDto
    {
        public string Original { get; set; }
        public string ISO1 { get; set; }
        public string ISO2 { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Interaction logic for LanguagesView.xaml
    /// </summary>
    public partial class LanguagesView : UserControl, IHandle<NewLanguageCommand>
    {
        /// <summary>
        /// This constructor calls InitializeComponent so MyLanguages is available when Handle
        /// receives the command.
        /// </summary>
        public LanguagesView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// This constructor does not subscribe to any aggregator, so Handle is never reached
        /// through events when the view is built this way.
        /// </summary>
        public LanguagesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pending commands run in the order they were added: a focused grid first jumps to its
        /// first row, then begins the insert.
        /// </summary>
        public void Handle(NewLanguageCommand message)
        {
            if (MyLanguages.IsFocused)
                this.MyLanguages.PendingCommands.Add(RadGridViewCommands.MoveFirst);
            this.MyLanguages.PendingCommands.Add(RadGridViewCommands.BeginInsert);
            this.MyLanguages.ExecutePendingCommand();
        }
    }
}
