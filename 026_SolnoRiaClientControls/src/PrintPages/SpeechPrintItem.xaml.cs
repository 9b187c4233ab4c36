/*
 * A user control for printing one speech entry. It exposes an AgendaItem and a Type string as
 * dependency properties, both defaulting to null, so its XAML layout and parent print pages can
 * bind values into it.
 */
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls.PrintPages
{
    using SolnoRia.ClientFramework.Service;
  /// <summary>
  /// Interaction logic for SpeechPrintItem.xaml
  /// </summary>
  public partial class SpeechPrintItem : UserControl
  {
    /// <summary>
    /// Registered as dependency properties so their values can be supplied by data binding instead
    /// of only being set in code.
    /// </summary>
    public static readonly DependencyProperty AgendaItemProperty =
      DependencyProperty.Register("AgendaItem",typeof(AgendaItem),typeof(SpeechPrintItem),new PropertyMetadata(null));

    public static readonly DependencyProperty TypeProperty =
      DependencyProperty.Register("Type", typeof(string), typeof(SpeechPrintItem), new PropertyMetadata(null));  

    public AgendaItem AgendaItem { 
     get { return (AgendaItem)GetValue(AgendaItemProperty); }
     set { SetValue(AgendaItemProperty,value); }
    }

    
    public string Type
    {
      get { return (string) GetValue(TypeProperty); }
        set { SetValue(TypeProperty, value); }
    }

    public SpeechPrintItem()
    {
      InitializeComponent();


    }


  }
}
