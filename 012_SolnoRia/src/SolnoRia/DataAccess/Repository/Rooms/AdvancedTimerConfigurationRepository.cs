/*
 * Stores and edits speech timer templates and their per-delegate and per-group setting rows
 * through the data context. Reads go through Get, which loads both child collections, so Delete
 * and Update always work on a template whose settings are already in memory. Update merges a
 * template received from outside into the tracked copy by setting Id. SetDefault and SetInstant
 * rewrite a flag across every template of one room. No method here calls save, so all changes stay
 * pending in the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Rooms
{
    public class AdvancedTimerConfigurationRepository : RepositoryBase<AdvancedSpeechTimerTemplate>, IAdvancedTimerConfigurationRepository
    {
        public AdvancedTimerConfigurationRepository(IDatabaseUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public void Add(AdvancedSpeechTimerTemplate template)
        {
            Context.AdvancedSpeechTimerTemplateSet.AddObject(template);
        }

        /// <summary>
        /// Child settings are deleted before their template. Each loop runs over a ToList copy,
        /// because deleting an entity also removes it from the related collection being looped
        /// over.
        /// </summary>
        public void Delete(Guid id)
        {
            var template = Get(id);

            foreach (var speechTimerSetting in template.DelegateSpeechTimerSettings.ToList())
            {
                Context.DeleteObject(speechTimerSetting);
            }
            
            foreach (var speechTimerSetting in template.GroupSpeechTimerSettings.ToList())
            {
                Context.DeleteObject(speechTimerSetting);
            }
            
            Context.DeleteObject(template);
        }

        /// <summary>
        /// Include loads both setting collections in the same query. SingleOrDefault returns null
        /// when no template has this id.
        /// </summary>
        public AdvancedSpeechTimerTemplate Get(Guid id)
        {
            return
                Context.AdvancedSpeechTimerTemplateSet.Include("DelegateSpeechTimerSettings").Include(
                    "GroupSpeechTimerSettings").SingleOrDefault(t => t.Id ==id);
        }

        /// <summary>
        /// Returns only the given room's templates, sorted by name, as a list that is filled right
        /// away.
        /// </summary>
        public ICollection<AdvancedSpeechTimerTemplate> All(int roomId)
        {
            return Context.AdvancedSpeechTimerTemplateSet.Where(t=>t.RoomId == roomId).OrderBy(t=>t.Name).ToList();
        }

        /// <summary>
        /// The incoming template is only a source of values; every change goes onto the tracked
        /// template that Get loads. Settings are matched by Id. For example, with stored delegate
        /// settings {1, 2} and incoming {2, 3}, setting 1 is deleted, setting 2 is updated, and
        /// setting 3 is added.
        /// </summary>
        public void Update(AdvancedSpeechTimerTemplate template)
        {
            var oldTemplate = Get(template.Id);
            if (oldTemplate == null)
            {
                throw new ApplicationException("Template " + template.Name + " not found");
            }

            //delete old delegate settings
            foreach (var setting in oldTemplate.DelegateSpeechTimerSettings.Where(o => template.DelegateSpeechTimerSettings.All(s => s.Id != o.Id)).ToList())
            {
                Context.DeleteObject(setting);
            }

            // A setting with no stored match keeps the incoming Id. It becomes tracked by being
            // added to the tracked template's collection, not by a direct add to a set.
            foreach (var delegateSetting in template.DelegateSpeechTimerSettings)
            {
                var oldDelegateSetting = oldTemplate.DelegateSpeechTimerSettings.SingleOrDefault(o=>o.Id == delegateSetting.Id);

                if(oldDelegateSetting == null)
                {
                    var newDelegateSetting = new AdvancedDelegateSpeechTimerSettings
                        {
                            Id = delegateSetting.Id,
                            TemplateId = delegateSetting.TemplateId,
                            UserId = delegateSetting.UserId,
                            SpeechTime = delegateSetting.SpeechTime,
                            WarningTime = delegateSetting.WarningTime,
                            AutoSwitchOff = delegateSetting.AutoSwitchOff,
                            IncludeChairman = delegateSetting.IncludeChairman,
                            CanGoNegative = delegateSetting.CanGoNegative,
                            CountDown = delegateSetting.CountDown,
                            ResetAfterTurnOff = delegateSetting.ResetAfterTurnOff,
                            IndicationOnWarning = delegateSetting.IndicationOnWarning
                        };
                    oldTemplate.DelegateSpeechTimerSettings.Add(newDelegateSetting);
                }
                else
                {
                    //update shared properties
                    oldDelegateSetting.SpeechTime = delegateSetting.SpeechTime;
                    oldDelegateSetting.WarningTime = delegateSetting.WarningTime;
                    oldDelegateSetting.AutoSwitchOff = delegateSetting.AutoSwitchOff;
                    oldDelegateSetting.IncludeChairman = delegateSetting.IncludeChairman;
                    oldDelegateSetting.CanGoNegative = delegateSetting.CanGoNegative;
                    oldDelegateSetting.CountDown = delegateSetting.CountDown;
                    oldDelegateSetting.ResetAfterTurnOff = delegateSetting.ResetAfterTurnOff;
                    oldDelegateSetting.IndicationOnWarning = delegateSetting.IndicationOnWarning;                
                    // Id and TemplateId are not copied for existing settings, so a matched setting
                    // stays on its stored template.
                    oldDelegateSetting.UserId = delegateSetting.UserId;
                }
            }

            //delete old group settings
            foreach (var setting in oldTemplate.GroupSpeechTimerSettings.Where(o => template.GroupSpeechTimerSettings.All(s => s.Id != o.Id)).ToList())
            {
                Context.DeleteObject(setting);
            }

            // Works like the delegate merge above, and copies only the fields listed for group
            // settings.
            foreach (var groupSetting in template.GroupSpeechTimerSettings)
            {
                var oldGroupSetting = oldTemplate.GroupSpeechTimerSettings.SingleOrDefault(o => o.Id == groupSetting.Id);

                if (oldGroupSetting == null)
                {
                    var newGroupSetting = new AdvancedGroupSpeechTimerSettings()
                        {
                            Id = groupSetting.Id,
                            TemplateId = groupSetting.TemplateId,
                            GroupId = groupSetting.GroupId,
                            AutoSwitchOff = groupSetting.AutoSwitchOff,
                            CanGoNegative = groupSetting.CanGoNegative,
                            CountDown = groupSetting.CountDown,
                            CountForEverySpeaker = groupSetting.CountForEverySpeaker,
                            IncludeChairman = groupSetting.IncludeChairman,
                            SpeechTime = groupSetting.SpeechTime,
                            WarningTime = groupSetting.WarningTime
                        };
                    oldTemplate.GroupSpeechTimerSettings.Add(newGroupSetting);
                }
                else
                {
                    oldGroupSetting.SpeechTime = groupSetting.SpeechTime;
                    oldGroupSetting.WarningTime = groupSetting.WarningTime;
                    oldGroupSetting.AutoSwitchOff = groupSetting.AutoSwitchOff;
                    oldGroupSetting.IncludeChairman = groupSetting.IncludeChairman;
                    oldGroupSetting.CanGoNegative = groupSetting.CanGoNegative;
                    oldGroupSetting.CountDown = groupSetting.CountDown;
                    oldGroupSetting.CountForEverySpeaker = groupSetting.CountForEverySpeaker;
                    oldGroupSetting.GroupId = groupSetting.GroupId;
                }
            }
        }

        /// <summary>
        /// Only the template whose Id matches ends up default, and every other template in the room
        /// is cleared. If the id is not in this room, no template stays default.
        /// </summary>
        public void SetDefault(int roomId, Guid id)
        {
            var templates = All(roomId);
            foreach(var template in templates)
            {
                template.IsDefault = (template.Id == id);
            }
        }

        /// <summary>
        /// If isInstant is false, the flag is cleared on every template in the room, not only on
        /// the one given. For example, SetInstant(5, x, false) leaves no instant template in room
        /// 5.
        /// </summary>
        public void SetInstant(int roomId, Guid id, bool isInstant)
        {
            var templates = All(roomId);
            foreach (var template in templates)
            {
                template.IsInstant = template.Id == id && isInstant;
            }
        }
    }
}
