/*
 * Gives views access to the ICoCoSService operations for advanced speech timer templates and for
 * per-agenda delegate and group timers. Each method opens the service through
 * Service<ICoCoSService>.Use or UseAsync and returns the service's result unchanged. Room-scoped
 * calls read the logged-in room id from the shared ClientViewModel at call time, so they follow
 * whatever room that view model holds at that moment. Only the two template-list reads check the
 * license; every other call goes to the service regardless.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class AdvancedSpeechTimerVm : ViewModelBase
    {
        /// <summary>
        /// Shared client state that supplies the license flag and RoomData.LoggedInRoomId. Both are
        /// read on each call rather than cached.
        /// </summary>
        private readonly ClientViewModel _viewModel;

        /// <summary>
        /// Evaluated on every access, so a license change in the client view model takes effect on
        /// the next template read.
        /// </summary>
        public bool IsLicensed => _viewModel.IsAdvancedTimerLicensed;

        public AdvancedSpeechTimerVm(Dispatcher uiDispatcher, ClientViewModel viewModel) : base(uiDispatcher)
        {
            _viewModel = viewModel;
        }

        public async Task<ICollection<AdvancedSpeechTimerTemplate>> GetTemplates()
        {
            // Unlicensed clients get an empty list without the service being contacted.
            if (!IsLicensed)
            {
                return await Task.FromResult(new List<AdvancedSpeechTimerTemplate>());
            }
            // Templates are scoped to the room that is logged in when the call runs. If RoomData
            // is null at that point, reading LoggedInRoomId throws before the service is used.
            return await Service<ICoCoSService>.UseAsync(async service => await service.GetAdvancedSpeechTimerTemplatesAsync(_viewModel.RoomData.LoggedInRoomId));
        }

        public ICollection<AdvancedSpeechTimerTemplate> GetTemplatesSync()
        {
            if (!IsLicensed)
            {
                return new List<AdvancedSpeechTimerTemplate>();
            }
            // Blocking counterpart of GetTemplates with the same license check. It holds the
            // caller's thread until the synchronous service call returns.
            return Service<ICoCoSService>.Use(service =>  service.GetAdvancedSpeechTimerTemplates(_viewModel.RoomData.LoggedInRoomId));
        }

        /// <summary>
        /// Unlike the list reads, template writes skip the IsLicensed check. The bool returned is
        /// whatever the service reports for the operation.
        /// </summary>
        public async Task<bool> AddTemplate(AdvancedSpeechTimerTemplate template)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.AddAdvancedSpeechTimerTemplateAsync(template));
        }

        public async Task<bool> RenameTemplate(Guid id, string name)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.RenameAdvancedSpeechTimerTemplateAsync(id, name));
        }

        public async Task<bool> DeleteTemplate(Guid id)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.DeleteAdvancedSpeechTimerTemplateAsync(id));
        }

        public async Task<AdvancedSpeechTimerTemplate> GetTemplateDetail(Guid id)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.GetAdvancedSpeechTimerTemplateAsync(id));
        }

        /// <summary>
        /// Default and instant flags are set per room, so the logged-in room id is sent along with
        /// the template id.
        /// </summary>
        public async Task<bool> SetDefaultTemplate(Guid id)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.SetDefaultAdvancedSpeechTimerTemplateAsync(_viewModel.RoomData.LoggedInRoomId, id));
        }

        public async Task<bool> SetInstantTemplate(Guid id, bool isInstant)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.SetInstantAdvancedSpeechTimerTemplateAsync(_viewModel.RoomData.LoggedInRoomId, id, isInstant));
        }

        public async Task<bool> UpdateTemplate(AdvancedSpeechTimerTemplate template)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.UpdateAdvancedSpeechTimerTemplateAsync(template));
        }

        /// <summary>
        /// Sends the logged-in room id with the proposed name. By contrast, CanEdit sends only a
        /// template id and CanDelete sends nothing.
        /// </summary>
        public async Task<bool> CanRename(string name)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.CanRenameAdvancedSpeechTimerTemplateAsync(_viewModel.RoomData.LoggedInRoomId, name));
        }

        /// <summary>
        /// Takes no template id, so the answer cannot depend on which template is selected.
        /// </summary>
        public async Task<bool> CanDelete()
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.CanDeleteAdvancedSpeechTimerTemplateAsync());
        }

        public async Task<bool> CanEdit(Guid id)
        {
            return  await Service<ICoCoSService>.UseAsync(async service => await service.CanEditAdvancedSpeechTimerTemplateAsync(id));
        }

        /// <summary>
        /// The agenda id is passed straight through with no license or room check.
        /// </summary>
        public AgendaItem GetAgendaSpeechTimersSync(int id)
        {
            return Service<ICoCoSService>.Use(service => service.GetAgendaSpeechTimers(id));
        }

        public async Task<AgendaItem> GetAgendaSpeechTimers(int id)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.GetAgendaSpeechTimersAsync(id));
        }

        public ICollection<AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimersSync(int agendaId)
        {
            return Service<ICoCoSService>.Use(service => service.GetDelegateAdvancedSpeechTimers(agendaId));
        }

        public async Task<ICollection<AgendaDelegateSpeechTimer>> GetDelegateAdvancedSpeechTimers(int agendaId)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.GetDelegateAdvancedSpeechTimersAsync(agendaId));
        }

        public ICollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimersSync(int agendaId)
        {
            return Service<ICoCoSService>.Use(service => service.GetGroupAdvancedSpeechTimers(agendaId));
        }

        public async Task<ICollection<AgendaGroupSpeechTimer>> GetGroupAdvancedSpeechTimers(int agendaId)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.GetGroupAdvancedSpeechTimersAsync(agendaId));
        }

        /// <summary>
        /// Copies the timers into a new ObservableCollection before sending. A null argument makes
        /// that constructor throw ArgumentNullException before the service is reached.
        /// </summary>
        public async Task<bool> UpdateAdvancedDelegateSpeechTimers(ICollection<AgendaDelegateSpeechTimer> timers)
        {
             return await Service<ICoCoSService>.UseAsync(async service => await service.UpdateAdvancedDelegateSpeechTimersAsync(new ObservableCollection<AgendaDelegateSpeechTimer>(timers)));
        }

        /// <summary>
        /// Same copy-then-send pattern as the delegate version, with the same null behaviour.
        /// </summary>
        public async Task<bool> UpdateAdvancedGroupSpeechTimers(ICollection<AgendaGroupSpeechTimer> timers)
        {
            return await Service<ICoCoSService>.UseAsync(async service => await service.UpdateAdvancedGroupSpeechTimersAsync(new ObservableCollection<AgendaGroupSpeechTimer>(timers)));
        }

        /// <summary>
        /// Sets the instant flag for a whole meeting in the logged-in room, whereas
        /// SetInstantTemplate targets a single template.
        /// </summary>
        public async Task<bool> ChangeMeetingInstantAdvancedSpeechTimer(int meetingId, bool isInstant)
        {
            return await Service<ICoCoSService>.UseAsync( async service => await service.SetInstantAdvancedSpeechTimerOnMeetingAsync(_viewModel.RoomData.LoggedInRoomId, meetingId, isInstant));
        }

    }
}
