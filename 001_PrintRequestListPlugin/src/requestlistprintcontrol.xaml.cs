/*
 * Displays a request list for printing, binding its XAML to its own meeting and session flag and
 * showing the given items in RequstList.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Printing;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using Fluent;

namespace PrintRequestListPlugin
{
	/// <summary>
	/// Interaction logic for RequestListPrintControl.xaml
	/// </summary>
	public partial class RequestListPrintControl : UserControl
	{

		public Meeting OpenedMeeting { get; set; }

		public bool IsSession { get; set; }

		public RequestListPrintControl(List<RequestItem> items,bool isSession,Meeting meeting)
		{
			OpenedMeeting = meeting;
			IsSession = isSession;
			InitializeComponent();
			// DataContext is set after InitializeComponent so bindings to OpenedMeeting and
			// IsSession resolve against this control.
			DataContext = this;
			RequstList.ItemsSource = items;
        }
	}
}
