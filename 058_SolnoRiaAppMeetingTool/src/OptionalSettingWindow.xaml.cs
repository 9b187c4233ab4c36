/*
 * Code-behind for a window that lists OptionalField items and lets the user add, edit, delete or
 * clear them. Changes are written through ViewModel.Delegate. A CurrentAction state gates the
 * buttons: New and Edit are refused while an add or edit is in progress, and Delete is refused
 * during an edit. Save finishes a pending add or edit and returns the state to None only when the
 * view model accepts the change. The local Optionals list is changed only after the corresponding
 * view-model call returns true.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Interaction logic for OptionalSettingWindow.xaml
    /// </summary>
    public partial class OptionalSettingWindow : INotifyPropertyChanged
    {
        #region Enums

        /// <summary>
        /// ClearAll and Delete are recorded but never finished by Save. ClearAll stays the current
        /// action until New or Edit replaces it.
        /// </summary>
        public enum Action
        {
            None = 0,
            Add = 1,
            Edit = 2,
            Delete = 3,
            ClearAll = 4
        }

        #endregion

        #region Parameters

        private bool _IsNeedToSave;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsNeedToSave
        {
            get { return _IsNeedToSave; }
            set
            {
                if (_IsNeedToSave == value) return;
                _IsNeedToSave = value;
                RaisePropertyChanged("IsNeedToSave");
            }
        }

        private ObservableCollection<OptionalField> _Optionals;

        public ObservableCollection<OptionalField> Optionals
        {
            get { return _Optionals; }
            set
            {
                if (_Optionals != null && _Optionals.Equals(value)) return;
                _Optionals = value;
                RaisePropertyChanged("Optionals");
            }
        }

        private ClientViewModel _ViewModel;

        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                if (_ViewModel != null && _ViewModel.Equals(value)) return;
                _ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }

        private Action _CurrentAction;

        public Action CurrentAction
        {
            get { return _CurrentAction; }
            set
            {
                if (_CurrentAction == value) return;
                _CurrentAction = value;
                RaisePropertyChanged("CurrentAction");
            }
        }

        private OptionalField AddedOptional;

        #endregion

        #region Constructor

        /// <summary>
        /// The fields are copied into a new ObservableCollection. Adding or removing here does not
        /// change the caller's list, though the items themselves are shared. Optionals and
        /// ViewModel are set before InitializeComponent so that bindings see them when the XAML
        /// loads.
        /// </summary>
        public OptionalSettingWindow(ClientViewModel viewModel, List<OptionalField> optionalFields)
        {
            Optionals = new ObservableCollection<OptionalField>();
            foreach (var optional in optionalFields)
            {
                Optionals.Add(optional);
            }

            ViewModel = viewModel;
            // Set the current actio to none.
            CurrentAction = Action.None;

            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// The new item's Index is one above the highest existing Index, counting from 0. An empty
        /// list gives 1, and indices 1 and 3 give 4. Save later finds the item by this Index.
        /// </summary>
        private void New_OnClick(object sender, RoutedEventArgs e)
        {
            if (CurrentAction == Action.Add || CurrentAction == Action.Edit) return;
           

            var index = 0;
            foreach (var optionalField in Optionals)
            {
                if (optionalField.Index > index)
                    index = optionalField.Index;
            }
            index++;
            var optional = new OptionalField()
            {
                Index = index,
                IsEditing = true
            };
            Optionals.Add(optional);

            AddedOptional = optional;

            CurrentAction = Action.Add;
        }

        private void ClearAll_OnClick(object sender, RoutedEventArgs e)
        {
            CurrentAction = Action.ClearAll;
            // The local list is cleared only if the view model reports success.
            if (ViewModel.Delegate.ClearAllOptionFields())
            {
                Optionals.Clear();
            }
        }

        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            if (CurrentAction == Action.Add || CurrentAction == Action.Edit) return;

            // CurrentAction becomes Edit even when nothing is selected. New and Edit then stay
            // blocked until Save succeeds.
            CurrentAction = Action.Edit;

            var optional = ListOptionals.SelectedItem as OptionalField;
            if (optional != null)
            {
                optional.IsEditing = true;
                CurrentAction = Action.Edit;
            }
        }

        private void Delete_OnClick(object sender, RoutedEventArgs e)
        {
            // Delete is still allowed during an Add. Deleting the pending item makes Save's lookup
            // by Index return without doing anything.
            if (CurrentAction == Action.Edit) return;
            var abord = CoCosMessageBox.Show(LocalTextHelper.GetLocText("DeleteOptionalCaption"), MessageButtonOption.YesNo, MessageType.Question, Title.Text);
            if (abord == MessageBoxResult.Yes)
            {
                var optional = ListOptionals.SelectedItem as OptionalField;
                if (optional != null)
                {
                    if (ViewModel.Delegate.RemoveOptionField(optional))
                    {
                        Optionals.Remove(optional);
                    }
                }
            }
        }

        /// <summary>
        /// While editing, moving the selection to a different item asks whether to save the item
        /// being edited. Yes saves it and ends the edit if the view model accepts. No moves the
        /// selection back to the edited item. That raises this handler again, but it returns early
        /// because the selected item is the one still being edited.
        /// </summary>
        private void ListOptionals_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CurrentAction == Action.Edit)
            {
                var selected = ListOptionals.SelectedItem as OptionalField;
                if (selected == null || selected.IsEditing) return;

                var msg = CoCosMessageBox.Show(LocalTextHelper.GetLocText("SaveOptionalMsg"), LocalTextHelper.GetLocText("EditOptionalCaption"), MessageButtonOption.YesNo, MessageType.Question, Title.Text);
                if (msg == MessageBoxResult.Yes)
                {
                    var optional = Optionals.FirstOrDefault(y => y.IsEditing);
                    if (optional != null)
                    {
                        if (ViewModel.Delegate.EditOptionField(optional))
                        {
                            optional.IsEditing = false;
                            CurrentAction = Action.None;
                        }
                    }
                }
                else
                {
                    ListOptionals.SelectedItem = Optionals.FirstOrDefault(y => y.IsEditing);
                }
            }
        }

        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            switch (CurrentAction)
            {
                case Action.Add:
                    if (AddedOptional == null) return;
                    var optional = Optionals.FirstOrDefault(y => y.Index == AddedOptional.Index);
                    if (optional == null) return;
                    // An empty Key shows a notice and keeps the Add state, so the user can fill it
                    // in and save again.
                    if (string.IsNullOrEmpty(optional.Key))
                    {
                        CoCosMessageBox.Show(LocalTextHelper.GetLocText("OptionalNullMsg"), LocalTextHelper.GetLocText("OptionalNullCaption"), MessageButtonOption.Ok, MessageType.Information, Title.Text);
                        break;
                    }

                    if (ViewModel.Delegate.AddOptionalField(optional))
                    {
                        AddedOptional = null;
                        CurrentAction = Action.None;
                        // Every item's IsEditing is cleared, not only the added one, so no row
                        // stays in edit mode.
                        foreach (var optionalField in Optionals)
                        {
                            optionalField.IsEditing = false;
                        }
                    }

                    break;

                case Action.Edit:
                    var editOptional = ListOptionals.SelectedItem as OptionalField;
                    if (editOptional == null)
                        return;

                    // Unlike the Add case, an empty Key here is ignored silently and the window
                    // stays in Edit.
                    if (string.IsNullOrEmpty(editOptional.Key))
                    {
                        break;
                    }

                    if (ViewModel.Delegate.EditOptionField(editOptional))
                    {
                        CurrentAction = Action.None;
                        foreach (var optionalField in Optionals)
                        {
                            optionalField.IsEditing = false;
                        }
                    }

                    break;

                case Action.Delete:

                case Action.ClearAll:

                default:
                    return;
            }
        }

        #endregion
    }
}
