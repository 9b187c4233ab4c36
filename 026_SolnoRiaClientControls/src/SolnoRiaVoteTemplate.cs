/*
 * Code-behind for a WPF user control that lets a user pick, create, edit, save and delete the
 * voting templates held by the bound ClientViewModel's Voting object. The combo box of template
 * titles and Voting.AgendaItemTemplate are kept in step both ways: choosing a title installs a new
 * VotingTemplate object built from the stored match, and a reported AgendaItemTemplate change
 * moves the selection to that template's title. New and Edit switch on IsEditing with a separate
 * template object; Save checks it, stores it and clears its title from agenda items, while Cancel
 * returns to a stored template. Other handlers restrict a numeric text box, show localized slider
 * texts and set flags on the current template.
 */
using ServerShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using SolnoRia.ClientFramework.ViewModel;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using WPFLocalizeExtension.Extensions;
using System.Windows.Media;
using System.Windows.Input;
using System.Linq.Expressions;
using Telerik.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for SolnoRiaVoteTemplate.xaml
    /// </summary>
    public partial class SolnoRiaVoteTemplate : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        // Using a DependencyProperty as the backing store for ViewModel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ViewModelProperty =
               DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SolnoRiaVoteTemplate), new FrameworkPropertyMetadata(OnViewModelChanged));

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot leave a null to be invoked.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Wrapper over ViewModelProperty; each new value goes through OnViewModelChanged, which
        /// hooks this control to the view model's Voting object.
        /// </summary>
        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Subscribes to Voting.PropertyChanged only when both the view model and its Voting object
        /// are non-null; with either missing, the combo box is never pushed to follow template
        /// changes.
        /// </summary>
        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SolnoRiaVoteTemplate ViewControl = (SolnoRiaVoteTemplate)d;

            if (ViewControl.ViewModel == null || ViewControl.ViewModel.Voting == null) return;

            ViewControl.ViewModel.Voting.PropertyChanged += ViewControl.VotingPropertyChanged;
        }

        private bool _IsBusy;
        /// <summary>
        /// Bindable busy flag, set around save and delete work; PropertyChanged fires only on a
        /// real change.
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy == value) return;
                _IsBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        private bool _isEditing;
        /// <summary>
        /// True while a new or copied template is being edited; it is set by New and Edit and
        /// cleared by Save and Cancel.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return _isEditing;
            }

            set
            {
                if (_isEditing.Equals(value)) return;

                _isEditing = value;
                RaisePropertyChanged("IsEditing");
            }
        }

        /// <summary>
        /// Fixed palette of six colours; ThemeColors hands out this same array instance, so
        /// anything a caller writes into it changes it for every later reader.
        /// </summary>
        private Color[] themeColors =
            new Color[] { Colors.Red, Colors.Green, Colors.Blue, Colors.Black, Colors.Purple, Colors.White };
        public Color[] ThemeColors
        {
            get { return themeColors; }
        }

        public SolnoRiaVoteTemplate()
        {
            this.InitializeComponent();
            IsBusy = false;
        }

        /// <summary>
        /// Moves the combo box to the title of the template just reported as AgendaItemTemplate.
        /// Setting SelectedItem raises combox1_SelectionChanged, which assigns AgendaItemTemplate
        /// again; the equal-title check stops that round trip after one pass. A null template or a
        /// blank title leaves the selection alone.
        /// </summary>
        private void VotingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AgendaItemTemplate"))
            {
                if (ViewModel.Voting.AgendaItemTemplate == null || string.IsNullOrWhiteSpace(ViewModel.Voting.AgendaItemTemplate.Title)) return;
                if ((string)combox1.SelectedItem == ViewModel.Voting.AgendaItemTemplate.Title) return;
                combox1.SelectedItem = ViewModel.Voting.AgendaItemTemplate.Title;
            }
        }

        /// <summary>
        /// With nothing selected, the first stored template object itself (or null when the list is
        /// empty) becomes current. Otherwise the stored template whose Title equals the selected
        /// text is looked up and passed to the VotingTemplate constructor, so edits land on a new
        /// object rather than on the entry in VotingTemplates.
        /// </summary>
        private void combox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (combox1.SelectedItem == null)
            {
                ViewModel.Voting.AgendaItemTemplate = ViewModel.Voting.VotingTemplates.FirstOrDefault();
                return;
            }

            var template = ViewModel.Voting.VotingTemplates.FirstOrDefault(y => y.Title == combox1.SelectedItem.ToString());

            ViewModel.Voting.AgendaItemTemplate = new VotingTemplate(template);
        }

        /// <summary>
        /// Starts a blank template: choice-number mode on, BadgeOption 1 and an empty title, which
        /// the user fills in through the combo box text before saving.
        /// </summary>
        private void New_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsEditing = true;
                ViewModel.Voting.AgendaItemTemplate = new VotingTemplate()
                {
                    IsVotingChoiceNumber = true,
                    BadgeOption = 1,
                    Title = string.Empty
                };
                // In three-column result mode the new template's options are relabelled only if it
                // already holds exactly three of them; any other count keeps the descriptions it
                // came with.
                if (ViewModel.IsShowVotingResultIn3Column)
                {
                    var votingOptions = ViewModel.Voting.AgendaItemTemplate.VotingOptions;
                    if (votingOptions.Count == 3)
                    {
                        votingOptions.ElementAt(0).Description = "Yes";
                        votingOptions.ElementAt(1).Description = "Abst";
                        votingOptions.ElementAt(2).Description = "No";
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Created once on first read and cached, so bindings always get the same command object;
        /// it can run only while a title is selected.
        /// </summary>
        RelayCommand _EditCmd;
        public ICommand EditCmd
        {
            get
            {
                if (_EditCmd == null)
                {
                    _EditCmd = new RelayCommand(
                         (param) =>
                         {
                             EditBtnClick();
                         },
                         (param) =>
                         {
                             return CanEdit();
                         });
                }
                return _EditCmd;
            }
        }

        /// <summary>
        /// Replaces the current template with a new object built from it, so changes stay off the
        /// stored entry until Save, and CancelBtnClick can go back to the stored object by title.
        /// </summary>
        private void EditBtnClick()
        {
            IsEditing = true;

            ViewModel.Voting.AgendaItemTemplate = new VotingTemplate(ViewModel.Voting.AgendaItemTemplate);
        }

        private bool CanEdit()
        {
            return this.combox1.SelectedItem != null;
        }

        /// <summary>
        /// Runs its checks in order and stops at the first that fails: an empty or whitespace name,
        /// no current template, a name already in use (the user may go on anyway),
        /// AllocateAbstainOption of 3 with no selected option, and any voting option whose
        /// OptionChoice has no value.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(combox1.Text))
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("EmptyWaring"), "", MessageButtonOption.OK, MessageType.Warning);
                return;
            }

            if (ViewModel.Voting.AgendaItemTemplate == null) return;
            // The name that is compared is combox1.Text, the same one that is saved further down.
            if (ViewModel.Voting.VotingTemplateTitles.Any(y => y.EqualsIgnoreCase(combox1.Text)))
            {
                MessageBoxResult mResult = CoCosMessageBox.Show(LocalTextHelper.GetLocText("SameNameWaring"), "", MessageButtonOption.YesNo, MessageType.Warning);
                if (mResult == MessageBoxResult.No)
                {
                    return;
                }
            }

            // Choosing Yes here changes AllocateAbstainOption from 3 to 1 and carries on saving;
            // No leaves the template untouched and ends the save.
            if (ViewModel.Voting.AgendaItemTemplate.AllocateAbstainOption == 3 && ViewModel.Voting.AgendaItemTemplate.SelectedVotingOption == null)
            {
                MessageBoxResult result = CoCosMessageBox.Show(LocalTextHelper.GetLocText("InsertIndexError"), "", MessageButtonOption.YesNo, MessageType.Warning);

                if (result == MessageBoxResult.No)
                {
                    return;
                }
                else if (result == MessageBoxResult.Yes)
                {
                    ViewModel.Voting.AgendaItemTemplate.AllocateAbstainOption = 1;
                }
            }

            // The null checks are repeated because the template was tested earlier but
            // VotingOptions may still be null, in which case this loop is skipped.
            if (ViewModel.Voting.AgendaItemTemplate != null && ViewModel.Voting.AgendaItemTemplate.VotingOptions != null)
            {
                foreach (var voting in ViewModel.Voting.AgendaItemTemplate.VotingOptions)
                {
                    if (!voting.OptionChoice.HasValue)
                    {
                        string message;
                        new LocTextExtension("Localization:Clients:VotingOptionChoiceNull").ResolveLocalizedValue(out message);
                        CoCosMessageBox.Show(message, "", MessageButtonOption.OK, MessageType.Warning);
                        return;
                    }

                }
            }

            // The name is read once and used both as the template's Title and to find agenda
            // items, so both steps use the same text even though editing ends and focus moves
            // before the save.
            var title = combox1.Text;
            IsBusy = true;
            IsEditing = false;
            combox1.Focus();
            ViewModel.Voting.AgendaItemTemplate.Title = title;

            // After a successful save, every voting agenda item whose VotingTemplateTitle equals
            // the saved name gets an empty title; for example saving "Board" empties the template
            // title on each item that referred to "Board". Items of other types are skipped by
            // OfType.
            if (ViewModel.Voting.SaveVotingTemplate(ViewModel.Voting.AgendaItemTemplate))
            {
                var agendaItems = new List<AgendaItem>();
                ViewModel.MeetingData.GetAllAgendaItems(agendaItems);

                foreach (var item in agendaItems.OfType<VotingAgendaItem>().Where(s => s.VotingTemplateTitle == title))
                {
                    item.VotingTemplateTitle = String.Empty;
                }
            }
            else
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("SaveTemplateFail"), "", MessageButtonOption.OK, MessageType.Warning);
            }
            // Reached on both the success and the failure path, so the busy flag is always reset
            // when SaveVotingTemplate returns normally.
            IsBusy = false;

        }

        /// <summary>
        /// Cached like EditCmd; CanDelete decides whether it can run.
        /// </summary>
        RelayCommand _DeleteCmd;
        public ICommand DeleteCmd
        {
            get
            {
                if (_DeleteCmd == null)
                {
                    _DeleteCmd = new RelayCommand(
                         (param) =>
                         {
                             DeleteItem_Click();
                         },
                         (param) =>
                         {
                             return CanDelete();
                         });
                }
                return _DeleteCmd;
            }
        }
        /// <summary>
        /// After the user confirms, the deletion is queued with BeginInvoke and runs on the UI
        /// thread after this handler returns. At that point the first stored template whose Title
        /// equals the combo box's current text is looked up, and only that one id is deleted; no
        /// match deletes nothing.
        /// </summary>
        private void DeleteItem_Click()
        {
            try
            {
                MessageBoxResult result = CoCosMessageBox.Show(LocalTextHelper.GetLocText("DeleteVotingTemplate"), "", MessageButtonOption.YesNo, MessageType.Question);
                if (result == MessageBoxResult.Yes)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        IsBusy = true;
                        VotingTemplate item = ViewModel.Voting.VotingTemplates.FirstOrDefault(y => y.Title == combox1.Text);
                        if (item != null)
                        {

                            ViewModel.Voting.DeleteVotingTemplate(item.Id);
                        }
                        IsBusy = false;
                    }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletion needs a selected title that belongs to a stored template not marked IsDefault,
        /// so default templates can't be removed through this command.
        /// </summary>
        private bool CanDelete()
        {
            return this.combox1.SelectedItem != null
                && ViewModel.Voting.VotingTemplates.Any(t => t.Title == this.combox1.SelectedItem.ToString() && !t.IsDefault);
        }

        /// <summary>
        /// Leaves edit mode. If the selected text is blank or no stored title equals it, as with a
        /// new unsaved name, the first stored title is selected, which raises
        /// combox1_SelectionChanged to install that template; with no stored titles at all a blank
        /// VotingTemplate is installed instead.
        /// </summary>
        private void CancelBtnClick(object sender, RoutedEventArgs e)
        {
            IsEditing = false;

            var title = combox1.SelectedItem as string;
            if (string.IsNullOrWhiteSpace(title) || ViewModel.Voting.VotingTemplateTitles.All(s => s != title))
            {
                combox1.SelectedItem = ViewModel.Voting.VotingTemplateTitles.FirstOrDefault();
                if (string.IsNullOrEmpty(combox1.SelectedItem as string))
                {
                    ViewModel.Voting.AgendaItemTemplate = new VotingTemplate();
                }
            }
            else
            {
                // This uses the original stored object, not a copy, unlike
                // combox1_SelectionChanged. It matches on the selected stored title.
                ViewModel.Voting.AgendaItemTemplate = ViewModel.Voting.VotingTemplates.FirstOrDefault(s => s.Title == title);
            }
        }

        /// <summary>
        /// After a localized confirmation, removal of all templates is queued on the dispatcher, so
        /// it runs after this click handler has finished; IsBusy is set and cleared around that
        /// call.
        /// </summary>
        private void DeleteAllItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string info = "";
                new LocTextExtension("Localization:Clients:ClearAllVotingTemplates").ResolveLocalizedValue(out info);
                MessageBoxResult result = CoCosMessageBox.Show(info, "", MessageButtonOption.YesNo, MessageType.Question);
                if (result == MessageBoxResult.Yes)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        IsBusy = true;
                        ViewModel.Voting.DeleteAllVotingTemplates();
                        IsBusy = false;
                    }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Filters key presses for a numeric text box by marking unwanted keys as handled.
        /// Number-pad digits, the number-pad decimal key and Tab pass; top-row digits and the
        /// period key pass unless exactly Shift is held. A second decimal point is refused, so in
        /// "3.5" a further "." is blocked. Every other key, editing and arrow keys included, ends
        /// up handled and is kept from the box.
        /// </summary>
        private void absoluteTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox text = sender as TextBox;      
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Decimal || e.Key.ToString() == "Tab")
            {
                if (text.Text.Contains(".") && e.Key == Key.Decimal)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
                return;
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.OemPeriod)
            {
                if (e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
                {
                    if (text.Text.Contains(".") && e.Key == Key.OemPeriod)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    return;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Second guard for the same kind of box, covering text that arrives without key presses,
        /// such as a paste. Only the first change is checked and only when it added text; if the
        /// whole text then fails Double.TryParse, the added characters are removed and the caret
        /// goes back to where they began. For example typing "a" at offset 2 of "12" gives "12a",
        /// which fails, so "a" is removed and the caret sits at 2.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox text = sender as TextBox;
            TextChange[] change = new TextChange[e.Changes.Count];
            e.Changes.CopyTo(change, 0);

            int offset = change[0].Offset;
            if (change[0].AddedLength > 0)
            {
                double parsedValue = 0;
                if (!Double.TryParse(text.Text, out parsedValue)) //text is letter
                {
                    text.Text = text.Text.Remove(offset, change[0].AddedLength);
                    text.Select(offset, 0);
                }
            }
        }

        /// <summary>
        /// The slider value is truncated to an int, so 2.7 counts as 2; values 1 to 4 pick matching
        /// localized title and description keys and any other value leaves both texts unchanged.
        /// Nothing is updated while either text block is still null, as when the event fires before
        /// those elements are assigned.
        /// </summary>
        private void slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int index = (int)slider2.Value;
            string title1 = "", title2 = "", title3 = "", title4 = ""
                , description1 = "", description2 = "", description3 = "", description4 = "";
            if (overallTitleTextBlock != null && OverallResultSettingTextblock != null)
            {
                switch (index)
                {
                    case 1:
                        new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle1").ResolveLocalizedValue(out title1);
                        this.overallTitleTextBlock.Text = title1;
                        new LocTextExtension("Localization:Clients:OverallVotingResultSetting1").ResolveLocalizedValue(out description1);
                        this.OverallResultSettingTextblock.Text = description1;
                        break;
                    case 2:
                        new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle2").ResolveLocalizedValue(out title2);
                        this.overallTitleTextBlock.Text = title2;
                        new LocTextExtension("Localization:Clients:OverallVotingResultSetting2").ResolveLocalizedValue(out description2);
                        this.OverallResultSettingTextblock.Text = description2;
                        break;
                    case 3:
                        new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle3").ResolveLocalizedValue(out title3);
                        this.overallTitleTextBlock.Text = title3;
                        new LocTextExtension("Localization:Clients:OverallVotingResultSetting3").ResolveLocalizedValue(out description3);
                        this.OverallResultSettingTextblock.Text = description3;
                        break;
                    case 4:
                        new LocTextExtension("Localization:Clients:OverallVotingResultSettingTitle4").ResolveLocalizedValue(out title4);
                        this.overallTitleTextBlock.Text = title4;
                        new LocTextExtension("Localization:Clients:OverallVotingResultSetting4").ResolveLocalizedValue(out description4);
                        this.OverallResultSettingTextblock.Text = description4;
                        break;

                    default:
                        break;
                }
            }


        }

        /// <summary>
        /// When the voting settings ask for the hung-vote notice, a modal NoticeWindow over the
        /// same view model is shown and this handler waits until it is closed.
        /// </summary>
        private void RestartForChairmen_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.Voting.IsShowHungVotingNotice)
            {
                var alert = new NoticeWindow(this.ViewModel);
                alert.ShowDialog();
            }
        }


        /// <summary>
        /// Same pattern as slider2_ValueChanged with five levels: the truncated value 1 to 5
        /// selects the individual-result title and description keys, and both text blocks must
        /// exist before anything is written.
        /// </summary>
        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int index = (int)slider1.Value;
            string title1 = "", title2 = "", title3 = "", title4 = "", title5 = ""
                , description1 = "", description2 = "", description3 = "", description4 = "", description5 = "";
            if (IndividualVotingResultTitleBlock != null && IndividualVotingResultSettingBlock != null)
            {
                switch (index)
                {
                    case 1:
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle1").ResolveLocalizedValue(out title1);
                        this.IndividualVotingResultTitleBlock.Text = title1;
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingDescription1").ResolveLocalizedValue(out description1);
                        this.IndividualVotingResultSettingBlock.Text = description1;
                        break;
                    case 2:
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle2").ResolveLocalizedValue(out title2);
                        this.IndividualVotingResultTitleBlock.Text = title2;
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingDescription2").ResolveLocalizedValue(out description2);
                        this.IndividualVotingResultSettingBlock.Text = description2;
                        break;
                    case 3:
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle3").ResolveLocalizedValue(out title3);
                        this.IndividualVotingResultTitleBlock.Text = title3;
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingDescription3").ResolveLocalizedValue(out description3);
                        this.IndividualVotingResultSettingBlock.Text = description3;
                        break;
                    case 4:
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle4").ResolveLocalizedValue(out title4);
                        this.IndividualVotingResultTitleBlock.Text = title4;
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingDescription4").ResolveLocalizedValue(out description4);
                        this.IndividualVotingResultSettingBlock.Text = description4;
                        break;
                    case 5:
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingTitle5").ResolveLocalizedValue(out title5);
                        this.IndividualVotingResultTitleBlock.Text = title5;
                        new LocTextExtension("Localization:Clients:IndividualVotingResultSettingDescription5").ResolveLocalizedValue(out description5);
                        this.IndividualVotingResultSettingBlock.Text = description5;
                        break;

                    default:
                        break;
                }
            }


        }

        private int choiceNumber;
        /// <summary>
        /// Bindable copy of the current template's NrOfVotingOption, raised only when the number
        /// actually changes.
        /// </summary>
        public int ChoiceNumber
        {
            get
            {
                return choiceNumber;
            }
            set
            {
                if (choiceNumber.Equals(value)) return;
                choiceNumber = value;
                this.RaisePropertyChanged("ChoiceNumber");
            }
        }

        /// <summary>
        /// Ignores the event's new value and reads NrOfVotingOption from the current template, so a
        /// template holding 4 gives ChoiceNumber 4; when the template, its owners or that value are
        /// null, ChoiceNumber keeps its old value.
        /// </summary>
        private void VotingChoiceEdit_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.ViewModel != null && this.ViewModel.Voting != null && this.ViewModel.Voting.AgendaItemTemplate != null)
            {
                if (this.ViewModel.Voting.AgendaItemTemplate.NrOfVotingOption != null)
                {
                    this.ChoiceNumber = (int)this.ViewModel.Voting.AgendaItemTemplate.NrOfVotingOption;
                }
            }
        }

        /// <summary>
        /// Switching on multiple selection sets MultipleSelectionNumber to 2 only when it is 0 and
        /// keeps any other number, then sets IsCorrection and both indicate flags and clears
        /// IsUnanimous.
        /// </summary>
        private void CbMultipleVotingSelection_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null && this.ViewModel.Voting != null && this.ViewModel.Voting.AgendaItemTemplate != null)
            {
                this.ViewModel.Voting.AgendaItemTemplate.MultipleSelectionNumber = this.ViewModel.Voting.AgendaItemTemplate.MultipleSelectionNumber == 0 ? 2 : this.ViewModel.Voting.AgendaItemTemplate.MultipleSelectionNumber;
                this.ViewModel.Voting.AgendaItemTemplate.IsCorrection = true;
                this.ViewModel.Voting.AgendaItemTemplate.IsUnanimous = false;
                this.ViewModel.Voting.AgendaItemTemplate.IsOperatorIndicate = true;
                this.ViewModel.Voting.AgendaItemTemplate.IsSignageIndicate = true;
            }
        }

        /// <summary>
        /// Switching it off sets IsCorrection and clears IsUnanimous exactly as Checked does, turns
        /// both indicate flags off and leaves MultipleSelectionNumber as it was.
        /// </summary>
        private void CbMultipleVotingSelection_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null && this.ViewModel.Voting != null && this.ViewModel.Voting.AgendaItemTemplate != null)
            {
                this.ViewModel.Voting.AgendaItemTemplate.IsCorrection = true;
                this.ViewModel.Voting.AgendaItemTemplate.IsUnanimous = false;
                this.ViewModel.Voting.AgendaItemTemplate.IsOperatorIndicate = false;
                this.ViewModel.Voting.AgendaItemTemplate.IsSignageIndicate = false;
            }
        }

        /// <summary>
        /// Reaches the control through the radio button's DataContext rather than this, so nothing
        /// happens unless that context is a SolnoRiaVoteTemplate; leaving this option passes true
        /// to ChangeIncludeVotingWeight.
        /// </summary>
        private void AllVotingUnitsRb_Unchecked(object sender, RoutedEventArgs e)
        {
            var rb = sender as System.Windows.Controls.RadioButton;
            var controlx = (rb?.DataContext as SolnoRiaVoteTemplate);
            if (controlx != null)
            {
                controlx.ViewModel.Voting.AgendaItemTemplate?.ChangeIncludeVotingWeight(true);
            }
        }

        /// <summary>
        /// Selecting the option passes false to ChangeIncludeVotingWeight, the reverse of the
        /// unchecked handler; a null current template is skipped by the null-conditional call.
        /// </summary>
        private void AllVotingUnitsRb_Checked(object sender, RoutedEventArgs e)
        {
            var rb = sender as System.Windows.Controls.RadioButton;
            var controlx = (rb?.DataContext as SolnoRiaVoteTemplate);
            if (controlx != null)
            {
                controlx.ViewModel.Voting.AgendaItemTemplate?.ChangeIncludeVotingWeight(false);
            }
        }

    }
}
