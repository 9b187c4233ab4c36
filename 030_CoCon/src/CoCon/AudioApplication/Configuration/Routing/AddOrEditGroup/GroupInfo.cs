/*
 * Holds the editable name and type of a routing group, with dirty tracking and data-annotation
 * validation. The name must be non-empty and must differ from every other group of the same kind.
 * The parent's routing lists supply the names to compare against. T is meant to be
 * AudioInputGroupType or AudioOutputGroupType, and any other T is checked against the output
 * groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.AudioRouting;
using Caliburn.Micro;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    public class GroupInfo<T> : PropertyChangedWithDirtySupportBase
    {
        private ConfigurationViewModel _parentConfiguration;
        /// <summary>
        /// Left out of the uniqueness check, so editing a group and keeping its own name does not
        /// count as a clash with itself.
        /// </summary>
        private readonly string _originalName;
        private string _groupName;
        [UniqueGroupName(ErrorMessage = "Group name must be unique")]
        [Required(ErrorMessage = "Name is Required")]
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                // Called before the field is assigned, so at this point the getter still returns
                // the old value.
                NotifyDirtyChanging(() => GroupName, value);
                _groupName = value;

                var dictCtx = GetGroupNames();
                // ValidateProperty throws a ValidationException on failure. The field is already
                // assigned at that point, so the invalid value is kept and the change notification
                // below is skipped.
                Validator.ValidateProperty(value, new ValidationContext(this, null, dictCtx) {MemberName = "GroupName"});

                NotifyOfPropertyChange(() => GroupName);
            }
        }

        private T _groupType;
        public T GroupType
        {
            get { return _groupType; }
            set
            {
                NotifyDirtyChanging(() => GroupType, value);
                _groupType = value;
                NotifyOfPropertyChange(() => GroupType);
            }
        }

        public IObservableCollection<T> GroupTypes { get; private set; }

        /// <summary>
        /// The fields are set directly rather than through the setters, so construction causes no
        /// dirty notification and no validation.
        /// </summary>
        public GroupInfo(string groupName, T groupType, ConfigurationViewModel parent)
        {
            _parentConfiguration = parent;
            _originalName = groupName;
            _groupName = groupName;
            _groupType = groupType;
            GroupTypes = GetAudioGroupTypes(groupType);
        }

        /// <summary>
        /// Lists every enum member by name, so T must be an enum or Enum.GetNames throws. The
        /// current type is round-tripped through ToString because T cannot be cast straight to a
        /// concrete enum. Input groups of type Auxiliary or Seat lose Microphone and Dante, and an
        /// output group of type Seat loses Auxiliary and Dante. The current type itself always
        /// stays in the list.
        /// </summary>
        private IObservableCollection<T> GetAudioGroupTypes(T currentGroupType)
        {
            var btList = new BindableCollection<T>();
            var names = Enum.GetNames(typeof(T));
            foreach (var name in names)
            {
                var item = (T)Enum.Parse(typeof(T), name);
                btList.Add(item);
            }

            if (typeof (T) == typeof (AudioInputGroupType))
            {
                if (((AudioInputGroupType) Enum.Parse(typeof (AudioInputGroupType), currentGroupType.ToString()) ==
                     AudioInputGroupType.Auxiliary) || ((AudioInputGroupType) Enum.Parse(typeof (AudioInputGroupType), currentGroupType.ToString()) ==
                     AudioInputGroupType.Seat))
                {
                    btList.Remove((T) Enum.Parse(typeof (T), AudioInputGroupType.Microphone.ToString()));
                    btList.Remove((T) Enum.Parse(typeof (T), AudioInputGroupType.Dante.ToString()));
                }
            }

            if (typeof (T) == typeof (AudioOutputGroupType) &&
                (AudioOutputGroupType) Enum.Parse(typeof (AudioOutputGroupType), currentGroupType.ToString()) ==
                AudioOutputGroupType.Seat)
            {
                btList.Remove((T) Enum.Parse(typeof (T), AudioOutputGroupType.Auxiliary.ToString()));
                btList.Remove((T) Enum.Parse(typeof (T), AudioOutputGroupType.Dante.ToString()));
            }

            return btList;
        }

        /// <summary>
        /// Unlike the setter, TryValidateProperty returns false instead of throwing. The preloaded
        /// results list is discarded, and only the boolean is returned.
        /// </summary>
        public bool ValidateGroupName()
        {
            var dictCtx = GetGroupNames();

            return Validator.TryValidateProperty(GroupName, new ValidationContext(this, null, dictCtx) { MemberName = "GroupName" }, new List<ValidationResult> { new ValidationResult("Invalid Group Name") });
        }

        /// <summary>
        /// Stores the other groups' display names under "GroupNames" so the attribute can read
        /// them. The query is lazy and is evaluated against the parent's current lists when
        /// validation runs.
        /// </summary>
        private Dictionary<object, object> GetGroupNames()
        {
            Dictionary<object, object> dictCtx = new Dictionary<object, object>();

            if (typeof(T) == typeof(AudioInputGroupType))
                dictCtx.Add("GroupNames", _parentConfiguration.RoutingViewModel.InputGroups.Where(x => x.InputGroupDisplayName != _originalName).Select(x => x.InputGroupDisplayName));
            else
                dictCtx.Add("GroupNames", _parentConfiguration.RoutingViewModel.OutputGroups.Where(x => x.OutputGroupDisplayName != _originalName).Select(x => x.OutputGroupDisplayName));

            return dictCtx;
        }
    }

    public class UniqueGroupNameAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Requires the "GroupNames" item supplied by GroupInfo; the string comparison is
            // case-sensitive, so "floor" passes when "Floor" already exists.
            var names = (IEnumerable<string>)validationContext.Items["GroupNames"];
            if (!names.Contains(value.ToString()))
                return ValidationResult.Success;
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }

}
