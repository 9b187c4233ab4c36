namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    ///The SolnoRiaServiceClient class provide the service to client programs to communicate with coconet C433 service
    ///<para>Collections of servcie functions are intended to provide ways for communication with external software.</para>
    ///<para>e.g. Fenlario Headset robot will talk with c433 service to take actions</para>
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SolnoRiaServiceClient : System.ServiceModel.ClientBase<SolnoRia.ClientFramework.Service.ICoCoSService>, SolnoRia.ClientFramework.Service.ICoCoSService
    {
        
        /// <summary>
        ///Initializes a new instance of the <see cref="SolnoRiaServiceClient"/> class.
        /// </summary>
        public SolnoRiaServiceClient()
        {
        }

        /// <summary>
        ///Initializes a new instance of the <see cref="SolnoRiaServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName"></param>
        public SolnoRiaServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        /// <summary>
        ///Initializes a new instance of the <see cref="SolnoRiaServiceClient"/> class.
        /// </summary>
        public SolnoRiaServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <summary>
        ///Initializes a new instance of the <see cref="SolnoRiaServiceClient"/> class.
        /// </summary>
        public SolnoRiaServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        ///Initializes a new instance of the <see cref="SolnoRiaServiceClient"/> class.
        /// </summary>
        public SolnoRiaServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        ///Get RoomService connection status
        /// </summary>
        /// <returns>
        /// Collections of collections<br/>
        /// State of RoomService states for seat id<br/>
        /// Each seat is a row(collection) of three Guid values<br/>
        /// From innermost to outermost right to left,<br/>
        /// Description, Symbol image, Short term
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetErsSeatStates()
        {
            return base.Channel.GetErsSeatStates();
        }
        
        /// <summary>
        ///Get RoomService connection status
        /// </summary>
        /// <returns>
        /// Collections of collections<br/>
        /// State of RoomService states for seat id<br/>
        /// Each seat is a row(collection) of three Guid values<br/>
        /// From innermost to outermost right to left,<br/>
        /// Description, Symbol image, Short term
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Collections.ObjectModel.ObservableCollection<System.Guid>>> GetErsSeatStatesAsync()
        {
            return base.Channel.GetErsSeatStatesAsync();
        }
        
        /// <summary>
        ///Get UnicosInterface languages supported in C433
        /// </summary>
        /// <returns>
        /// Observable collections of UnicosInterfaceLanguage
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Dto.Unicos.UnicosInterfaceLanguage> GetUnicosInterfaceLanguages()
        {
            return base.Channel.GetUnicosInterfaceLanguages();
        }
        
        /// <summary>
        ///Get UnicosInterface languages supported in C433
        /// </summary>
        /// <returns>
        /// Observable collections of UnicosInterfaceLanguage
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Dto.Unicos.UnicosInterfaceLanguage>> GetUnicosInterfaceLanguagesAsync()
        {
            return base.Channel.GetUnicosInterfaceLanguagesAsync();
        }
        
        /// <summary>
        ///Get current selected UnicosInterface language
        /// </summary>
        /// <returns>Current selected language</returns>
        public SolnoRia.DataAccess.Dto.Unicos.UnicosInterfaceLanguage GetUnicosInterfaceLanguage()
        {
            return base.Channel.GetUnicosInterfaceLanguage();
        }
        
        /// <summary>
        ///Get current selected UnicosInterface language
        /// </summary>
        /// <returns>Current selected language</returns>
        public System.Threading.Tasks.Task<SolnoRia.DataAccess.Dto.Unicos.UnicosInterfaceLanguage> GetUnicosInterfaceLanguageAsync()
        {
            return base.Channel.GetUnicosInterfaceLanguageAsync();
        }
        
        /// <summary>
        ///Configure selected UnicosInterface language
        /// </summary>
        /// <param name="id">ID of a UnicosInterfaceLanguage</param>
        public void SetUnicosInterfaceLanguage(int id)
        {
            base.Channel.SetUnicosInterfaceLanguage(id);
        }
        
        /// <summary>
        ///Configure selected UnicosInterface language
        /// </summary>
        /// <param name="id">ID of a UnicosInterfaceLanguage</param>
        public System.Threading.Tasks.Task SetUnicosInterfaceLanguageAsync(int id)
        {
            return base.Channel.SetUnicosInterfaceLanguageAsync(id);
        }
        
        /// <summary>
        ///Get type settings of available service requests
        /// </summary>
        /// <returns>
        /// Observable collections of ServiceRequest
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ServiceRequest> GetServiceRequests()
        {
            return base.Channel.GetServiceRequests();
        }
        
        /// <summary>
        ///Get type settings of available service requests
        /// </summary>
        /// <returns>
        /// Observable collections of ServiceRequest
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ServiceRequest>> GetServiceRequestsAsync()
        {
            return base.Channel.GetServiceRequestsAsync();
        }
        
        /// <summary>
        ///Set the time setting for user speech time on a running  meeting without changing any other time based settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="timerSetting">new IndividualSpeechTimeSettings</param>
        public void SetMeetingUserTimerOnMeeting(int meetingId, SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings timerSetting)
        {
            base.Channel.SetMeetingUserTimerOnMeeting(meetingId, timerSetting);
        }
        
        /// <summary>
        ///Set the time setting for user speech time on a running  meeting without changing any other time based settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="timerSetting">new IndividualSpeechTimeSettings</param>
        public System.Threading.Tasks.Task SetMeetingUserTimerOnMeetingAsync(int meetingId, SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings timerSetting)
        {
            return base.Channel.SetMeetingUserTimerOnMeetingAsync(meetingId, timerSetting);
        }
        
        /// <summary>
        ///Set the time setting for group speech time on a running  meeting without changing any other time based settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="timerSetting">new GroupSpeechTimeSettings</param>
        public void SetMeetingGroupTimerOnMeeting(int meetingId, SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings timerSetting)
        {
            base.Channel.SetMeetingGroupTimerOnMeeting(meetingId, timerSetting);
        }
        
        /// <summary>
        ///Set the time setting for group speech time on a running  meeting without changing any other time based settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="timerSetting">new GroupSpeechTimeSettings</param>
        public System.Threading.Tasks.Task SetMeetingGroupTimerOnMeetingAsync(int meetingId, SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings timerSetting)
        {
            return base.Channel.SetMeetingGroupTimerOnMeetingAsync(meetingId, timerSetting);
        }
        
        /// <summary>
        ///Get tabcontrols to be shown in SolnoRia and Fenlario operator view
        /// </summary>
        /// <returns>
        /// Observable collections of tabControl
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.CoConTabConfiguration> GetTabConfigurations()
        {
            return base.Channel.GetTabConfigurations();
        }
        
        /// <summary>
        ///Get tabcontrols to be shown in SolnoRia and Fenlario operator view
        /// </summary>
        /// <returns>
        /// Observable collections of tabControl
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.CoConTabConfiguration>> GetTabConfigurationsAsync()
        {
            return base.Channel.GetTabConfigurationsAsync();
        }
        
        /// <summary>
        ///Set single tabcontrol to be shown in SolnoRia and Fenlario operator view
        /// </summary>
        /// <param name="config">CoconTabConfiguration</param>
        public void SetTabConfiguration(SolnoRia.CoConTabConfiguration config)
        {
            base.Channel.SetTabConfiguration(config);
        }
        
        /// <summary>
        ///Set single tabcontrol to be shown in SolnoRia and Fenlario operator view
        /// </summary>
        /// <param name="config">CoconTabConfiguration</param>
        public System.Threading.Tasks.Task SetTabConfigurationAsync(SolnoRia.CoConTabConfiguration config)
        {
            return base.Channel.SetTabConfigurationAsync(config);
        }
        
        /// <summary>
        ///Set if delegate unit synchronization is enabled(isSync = true) for current meeting
        /// </summary>
        /// <param name="isSync">Flag showing if delegate unit synchronization is enabled</param>
        public void SetDelegateUnitSynchronization(bool isSync)
        {
            base.Channel.SetDelegateUnitSynchronization(isSync);
        }
        
        /// <summary>
        ///Set if delegate unit synchronization is enabled(isSync = true) for current meeting
        /// </summary>
        /// <param name="isSync">Flag showing if delegate unit synchronization is enabled</param>
        public System.Threading.Tasks.Task SetDelegateUnitSynchronizationAsync(bool isSync)
        {
            return base.Channel.SetDelegateUnitSynchronizationAsync(isSync);
        }
        
        /// <summary>
        ///Get if delegate unit synchronization is enabled for current meeting
        /// </summary>
        /// <returns>Flag showing if delegate unit synchronization is enabled</returns>
        public bool GetDelegateUnitSynchronization()
        {
            return base.Channel.GetDelegateUnitSynchronization();
        }
        
        /// <summary>
        ///Get if delegate unit synchronization is enabled for current meeting
        /// </summary>
        /// <returns>Flag showing if delegate unit synchronization is enabled</returns>
        public System.Threading.Tasks.Task<bool> GetDelegateUnitSynchronizationAsync()
        {
            return base.Channel.GetDelegateUnitSynchronizationAsync();
        }
        
        /// <summary>
        ///Get configuations parameters of DelegateDrive which only control PDF visibility and scale
        /// </summary>
        /// <returns>PdfConfigurations</returns>
        public ServerShared.Configuration.Dto.PdfConfigurations GetPdfConfigurations()
        {
            return base.Channel.GetPdfConfigurations();
        }
        
        /// <summary>
        ///Get configuations parameters of DelegateDrive which only control PDF visibility and scale
        /// </summary>
        /// <returns>PdfConfigurations</returns>
        public System.Threading.Tasks.Task<ServerShared.Configuration.Dto.PdfConfigurations> GetPdfConfigurationsAsync()
        {
            return base.Channel.GetPdfConfigurationsAsync();
        }
        
        /// <summary>
        ///Get seats information in the current selected room.
        /// </summary>
        /// <returns>
        /// return Observable collections of Seat
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Seat> GetSeatsInCurrentRoom()
        {
            return base.Channel.GetSeatsInCurrentRoom();
        }
        
        /// <summary>
        ///Get seats information in the current selected room.
        /// </summary>
        /// <returns>
        /// return Observable collections of Seat
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Seat>> GetSeatsInCurrentRoomAsync()
        {
            return base.Channel.GetSeatsInCurrentRoomAsync();
        }
        
        /// <summary>
        ///Get all AdvancedSpeechTimerTemplates in the database
        /// </summary>
        /// <param name="roomId">Id of the room for which the templates are required</param>
        /// <returns>
        /// return Observable collections of AdvancedSpeechTimerTemplate
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId)
        {
            return base.Channel.GetAdvancedSpeechTimerTemplates(roomId);
        }
        
        /// <summary>
        ///Get all AdvancedSpeechTimerTemplates in the database
        /// </summary>
        /// <param name="roomId">Id of the room for which the templates are required</param>
        /// <returns>
        /// return Observable collections of AdvancedSpeechTimerTemplate
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate>> GetAdvancedSpeechTimerTemplatesAsync(int roomId)
        {
            return base.Channel.GetAdvancedSpeechTimerTemplatesAsync(roomId);
        }
        
        /// <summary>
        ///Get AdvancedSpeechTimerTemplate
        /// </summary>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <returns>AdvancedSpeechTimerTemplate</returns>
        public SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(System.Guid id)
        {
            return base.Channel.GetAdvancedSpeechTimerTemplate(id);
        }
        
        /// <summary>
        ///Get AdvancedSpeechTimerTemplate
        /// </summary>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <returns>AdvancedSpeechTimerTemplate</returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplateAsync(System.Guid id)
        {
            return base.Channel.GetAdvancedSpeechTimerTemplateAsync(id);
        }
        
        /// <summary>
        ///Add AdvancedSpeechTimerTemplate into database
        /// </summary>
        /// <param name="template">AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of insert operation</returns>
        public bool AddAdvancedSpeechTimerTemplate(SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate template)
        {
            return base.Channel.AddAdvancedSpeechTimerTemplate(template);
        }
        
        /// <summary>
        ///Add AdvancedSpeechTimerTemplate into database
        /// </summary>
        /// <param name="template">AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of insert operation</returns>
        public System.Threading.Tasks.Task<bool> AddAdvancedSpeechTimerTemplateAsync(SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate template)
        {
            return base.Channel.AddAdvancedSpeechTimerTemplateAsync(template);
        }
        
        /// <summary>
        ///Update  existing AdvancedSpeechTimerTemplate
        /// </summary>
        /// <param name="template">AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of update operation</returns>
        public bool UpdateAdvancedSpeechTimerTemplate(SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate template)
        {
            return base.Channel.UpdateAdvancedSpeechTimerTemplate(template);
        }
        
        /// <summary>
        ///Update  existing AdvancedSpeechTimerTemplate
        /// </summary>
        /// <param name="template">AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of update operation</returns>
        public System.Threading.Tasks.Task<bool> UpdateAdvancedSpeechTimerTemplateAsync(SolnoRia.ClientFramework.Service.AdvancedSpeechTimerTemplate template)
        {
            return base.Channel.UpdateAdvancedSpeechTimerTemplateAsync(template);
        }
        
        /// <summary>
        ///Delete  existing AdvancedSpeechTimerTemplate with a specific Id
        /// </summary>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of delete operation</returns>
        public bool DeleteAdvancedSpeechTimerTemplate(System.Guid id)
        {
            return base.Channel.DeleteAdvancedSpeechTimerTemplate(id);
        }
        
        /// <summary>
        ///Delete  existing AdvancedSpeechTimerTemplate with a specific Id
        /// </summary>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of delete operation</returns>
        public System.Threading.Tasks.Task<bool> DeleteAdvancedSpeechTimerTemplateAsync(System.Guid id)
        {
            return base.Channel.DeleteAdvancedSpeechTimerTemplateAsync(id);
        }
        
        /// <summary>
        ///Rename  existing AdvancedSpeechTimerTemplate with a specific Id
        /// </summary>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <param name="name">new name of template</param>
        /// <returns>bool, indicates success of failure of rename operation</returns>
        public bool RenameAdvancedSpeechTimerTemplate(System.Guid id, string name)
        {
            return base.Channel.RenameAdvancedSpeechTimerTemplate(id, name);
        }
        
        /// <summary>
        ///Rename  existing AdvancedSpeechTimerTemplate with a specific Id
        /// </summary>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <param name="name">new name of template</param>
        /// <returns>bool, indicates success of failure of rename operation</returns>
        public System.Threading.Tasks.Task<bool> RenameAdvancedSpeechTimerTemplateAsync(System.Guid id, string name)
        {
            return base.Channel.RenameAdvancedSpeechTimerTemplateAsync(id, name);
        }
        
        /// <summary>
        ///Set existing AdvancedSpeechTimerTemplate with a specific Id as default template
        /// </summary>
        /// <param name="roomId">Id of the room associated with the template</param>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of operation</returns>
        public bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, System.Guid id)
        {
            return base.Channel.SetDefaultAdvancedSpeechTimerTemplate(roomId, id);
        }
        
        /// <summary>
        ///Set existing AdvancedSpeechTimerTemplate with a specific Id as default template
        /// </summary>
        /// <param name="roomId">Id of the room associated with the template</param>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, indicates success of failure of operation</returns>
        public System.Threading.Tasks.Task<bool> SetDefaultAdvancedSpeechTimerTemplateAsync(int roomId, System.Guid id)
        {
            return base.Channel.SetDefaultAdvancedSpeechTimerTemplateAsync(roomId, id);
        }
        
        /// <summary>
        ///Check if an AdvancedSpeechTimerTemplate can be renamed or not
        /// </summary>
        /// <param name="roomId">Id of the room associated with the template</param>
        /// <param name="name">Name of the template that needs to be renamed</param>
        /// <returns>bool, can rename or not</returns>
        public bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name)
        {
            return base.Channel.CanRenameAdvancedSpeechTimerTemplate(roomId, name);
        }
        
        /// <summary>
        ///Check if an AdvancedSpeechTimerTemplate can be renamed or not
        /// </summary>
        /// <param name="roomId">Id of the room associated with the template</param>
        /// <param name="name">Name of the template that needs to be renamed</param>
        /// <returns>bool, can rename or not</returns>
        public System.Threading.Tasks.Task<bool> CanRenameAdvancedSpeechTimerTemplateAsync(int roomId, string name)
        {
            return base.Channel.CanRenameAdvancedSpeechTimerTemplateAsync(roomId, name);
        }
        
        /// <summary>
        ///Check if an AdvancedSpeechTimerTemplate can be deleted or not
        /// </summary>
        /// <returns>bool, can delete or not</returns>
        public bool CanDeleteAdvancedSpeechTimerTemplate()
        {
            return base.Channel.CanDeleteAdvancedSpeechTimerTemplate();
        }
        
        /// <summary>
        ///Check if an AdvancedSpeechTimerTemplate can be deleted or not
        /// </summary>
        /// <returns>bool, can delete or not</returns>
        public System.Threading.Tasks.Task<bool> CanDeleteAdvancedSpeechTimerTemplateAsync()
        {
            return base.Channel.CanDeleteAdvancedSpeechTimerTemplateAsync();
        }
        
        /// <summary>
        ///Check if an AdvancedSpeechTimerTemplate can be edited or not
        /// </summary>
        /// <param name="id">Id of the AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, can edit or not</returns>
        public bool CanEditAdvancedSpeechTimerTemplate(System.Guid id)
        {
            return base.Channel.CanEditAdvancedSpeechTimerTemplate(id);
        }
        
        /// <summary>
        ///Check if an AdvancedSpeechTimerTemplate can be edited or not
        /// </summary>
        /// <param name="id">Id of the AdvancedSpeechTimerTemplate</param>
        /// <returns>bool, can edit or not</returns>
        public System.Threading.Tasks.Task<bool> CanEditAdvancedSpeechTimerTemplateAsync(System.Guid id)
        {
            return base.Channel.CanEditAdvancedSpeechTimerTemplateAsync(id);
        }
        
        /// <summary>
        ///Retrieves AgendaItem with specified Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// AgendaItem related to id
        /// </returns>
        public SolnoRia.ClientFramework.Service.AgendaItem GetAgendaSpeechTimers(int id)
        {
            return base.Channel.GetAgendaSpeechTimers(id);
        }
        
        /// <summary>
        ///Retrieves AgendaItem with specified Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// AgendaItem related to id
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.AgendaItem> GetAgendaSpeechTimersAsync(int id)
        {
            return base.Channel.GetAgendaSpeechTimersAsync(id);
        }
        
        /// <summary>
        ///Get all AdvancedDelegateSpeechTimer for an AgendaItem
        /// </summary>
        /// <param name="agendaId">Id of the agenda</param>
        /// <returns>
        /// Observable collections of AgendaDelegateSpeechTimer
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId)
        {
            return base.Channel.GetDelegateAdvancedSpeechTimers(agendaId);
        }
        
        /// <summary>
        ///Get all AdvancedDelegateSpeechTimer for an AgendaItem
        /// </summary>
        /// <param name="agendaId">Id of the agenda</param>
        /// <returns>
        /// Observable collections of AgendaDelegateSpeechTimer
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaDelegateSpeechTimer>> GetDelegateAdvancedSpeechTimersAsync(int agendaId)
        {
            return base.Channel.GetDelegateAdvancedSpeechTimersAsync(agendaId);
        }
        
        /// <summary>
        ///Get all AdvancedGroupSpeechTimer for an AgendaItem
        /// </summary>
        /// <param name="agendaId">Id of the agenda</param>
        /// <returns>
        /// Observable collections of AgendaGroupSpeechTimer
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId)
        {
            return base.Channel.GetGroupAdvancedSpeechTimers(agendaId);
        }
        
        /// <summary>
        ///Get all AdvancedGroupSpeechTimer for an AgendaItem
        /// </summary>
        /// <param name="agendaId">Id of the agenda</param>
        /// <returns>
        /// Observable collections of AgendaGroupSpeechTimer
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaGroupSpeechTimer>> GetGroupAdvancedSpeechTimersAsync(int agendaId)
        {
            return base.Channel.GetGroupAdvancedSpeechTimersAsync(agendaId);
        }
        
        /// <summary>
        ///Update the AdvancedDelegateSpeechTimers with new values in DB
        /// </summary>
        /// <param name="timers">AdvancedDelegateSpeechTimers</param>
        /// <returns>
        /// Error if error occured
        /// </returns>
        public bool UpdateAdvancedDelegateSpeechTimers(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaDelegateSpeechTimer> timers)
        {
            return base.Channel.UpdateAdvancedDelegateSpeechTimers(timers);
        }
        
        /// <summary>
        ///Update the AdvancedDelegateSpeechTimers with new values in DB
        /// </summary>
        /// <param name="timers">AdvancedDelegateSpeechTimers</param>
        /// <returns>
        /// Error if error occured
        /// </returns>
        public System.Threading.Tasks.Task<bool> UpdateAdvancedDelegateSpeechTimersAsync(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaDelegateSpeechTimer> timers)
        {
            return base.Channel.UpdateAdvancedDelegateSpeechTimersAsync(timers);
        }
        
        /// <summary>
        ///Update the AdvancedGroupSpeechTimers with new values in DB
        /// </summary>
        /// <param name="timers">AdvancedGroupSpeechTimers</param>
        /// <returns>
        /// Error if error occured
        /// </returns>
        public bool UpdateAdvancedGroupSpeechTimers(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaGroupSpeechTimer> timers)
        {
            return base.Channel.UpdateAdvancedGroupSpeechTimers(timers);
        }
        
        /// <summary>
        ///Update the AdvancedGroupSpeechTimers with new values in DB
        /// </summary>
        /// <param name="timers">AdvancedGroupSpeechTimers</param>
        /// <returns>
        /// Error if error occured
        /// </returns>
        public System.Threading.Tasks.Task<bool> UpdateAdvancedGroupSpeechTimersAsync(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.AgendaGroupSpeechTimer> timers)
        {
            return base.Channel.UpdateAdvancedGroupSpeechTimersAsync(timers);
        }
        
        /// <summary>
        ///Set AdvancedSpeechTimerTemplate's Instant flag
        /// </summary>
        /// <param name="roomId">Room Id</param>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <param name="isInstant">Is Slides flag</param>
        /// <returns>bool, indicates success of failure of operation</returns>
        public bool SetInstantAdvancedSpeechTimerTemplate(int roomId, System.Guid id, bool isInstant)
        {
            return base.Channel.SetInstantAdvancedSpeechTimerTemplate(roomId, id, isInstant);
        }
        
        /// <summary>
        ///Set AdvancedSpeechTimerTemplate's Instant flag
        /// </summary>
        /// <param name="roomId">Room Id</param>
        /// <param name="id">Id of AdvancedSpeechTimerTemplate</param>
        /// <param name="isInstant">Is Slides flag</param>
        /// <returns>bool, indicates success of failure of operation</returns>
        public System.Threading.Tasks.Task<bool> SetInstantAdvancedSpeechTimerTemplateAsync(int roomId, System.Guid id, bool isInstant)
        {
            return base.Channel.SetInstantAdvancedSpeechTimerTemplateAsync(roomId, id, isInstant);
        }
        
        /// <summary>
        ///Set MeetingAdvancedSpeechTimer's Instant flag
        /// </summary>
        /// <param name="roomId">Room Id</param>
        /// <param name="meetingId">Id of Meeting for which the AdvancedSpeechTimerTemplate related to it</param>
        /// <param name="isInstant">is Instant flag</param>
        /// <returns>bool, indicates success of failure of operation</returns>
        public bool SetInstantAdvancedSpeechTimerOnMeeting(int roomId, int meetingId, bool isInstant)
        {
            return base.Channel.SetInstantAdvancedSpeechTimerOnMeeting(roomId, meetingId, isInstant);
        }
        
        /// <summary>
        ///Set MeetingAdvancedSpeechTimer's Instant flag
        /// </summary>
        /// <param name="roomId">Room Id</param>
        /// <param name="meetingId">Id of Meeting for which the AdvancedSpeechTimerTemplate related to it</param>
        /// <param name="isInstant">is Instant flag</param>
        /// <returns>bool, indicates success of failure of operation</returns>
        public System.Threading.Tasks.Task<bool> SetInstantAdvancedSpeechTimerOnMeetingAsync(int roomId, int meetingId, bool isInstant)
        {
            return base.Channel.SetInstantAdvancedSpeechTimerOnMeetingAsync(roomId, meetingId, isInstant);
        }
        
        /// <summary>
        ///Retrieves single delegate of a meeting
        /// </summary>
        /// <param name="meetingId">Id of the Meeting for whicht the delegate is required</param>
        /// <param name="delegateId">Id of the delegate which is required</param>
        /// <returns>
        /// Returns meetingUser object representing the delegate specified in Id parameter
        /// </returns>
        /// <remarks>
        /// If delegate with specified Id is not available, returns an empty MeetingUser object
        /// </remarks>
        public SolnoRia.ClientFramework.Service.MeetingUser GetMeetingUser(int meetingId, int delegateId)
        {
            return base.Channel.GetMeetingUser(meetingId, delegateId);
        }
        
        /// <summary>
        ///Retrieves single delegate of a meeting
        /// </summary>
        /// <param name="meetingId">Id of the Meeting for whicht the delegate is required</param>
        /// <param name="delegateId">Id of the delegate which is required</param>
        /// <returns>
        /// Returns meetingUser object representing the delegate specified in Id parameter
        /// </returns>
        /// <remarks>
        /// If delegate with specified Id is not available, returns an empty MeetingUser object
        /// </remarks>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.MeetingUser> GetMeetingUserAsync(int meetingId, int delegateId)
        {
            return base.Channel.GetMeetingUserAsync(meetingId, delegateId);
        }
        
        /// <summary>
        ///Release an OperatorCustomButton event and notice all applications subscribed to this event
        /// </summary>
        /// <param name="customButtonId">CustomButtonId</param>
        public void RaiseOperatorCustomButtonEvent(int customButtonId)
        {
            base.Channel.RaiseOperatorCustomButtonEvent(customButtonId);
        }
        
        /// <summary>
        ///Release an OperatorCustomButton event and notice all applications subscribed to this event
        /// </summary>
        /// <param name="customButtonId">CustomButtonId</param>
        public System.Threading.Tasks.Task RaiseOperatorCustomButtonEventAsync(int customButtonId)
        {
            return base.Channel.RaiseOperatorCustomButtonEventAsync(customButtonId);
        }
        
        /// <summary>
        ///Retrieves participant of a meeting
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="voteAgendaItemId">Id of the voting agenda item</param>
        /// <returns>
        /// Observable collections of VoteParticipant
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VoteParticipant> GetVoteParticipants(int meetingId, int voteAgendaItemId)
        {
            return base.Channel.GetVoteParticipants(meetingId, voteAgendaItemId);
        }
        
        /// <summary>
        ///Retrieves participant of a meeting
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="voteAgendaItemId">Id of the voting agenda item</param>
        /// <returns>
        /// Observable collections of VoteParticipant
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VoteParticipant>> GetVoteParticipantsAsync(int meetingId, int voteAgendaItemId)
        {
            return base.Channel.GetVoteParticipantsAsync(meetingId, voteAgendaItemId);
        }
        
        /// <summary>
        ///Get discussion capability of seat
        /// </summary>
        /// <param name="seatNumber">Number of the seat interested</param>
        /// <returns>Capability of seat</returns>
        public bool CanSeatDiscussionCapability(int seatNumber)
        {
            return base.Channel.CanSeatDiscussionCapability(seatNumber);
        }
        
        /// <summary>
        ///Get discussion capability of seat
        /// </summary>
        /// <param name="seatNumber">Number of the seat interested</param>
        /// <returns>Capability of seat</returns>
        public System.Threading.Tasks.Task<bool> CanSeatDiscussionCapabilityAsync(int seatNumber)
        {
            return base.Channel.CanSeatDiscussionCapabilityAsync(seatNumber);
        }

        /// <summary>
        ///Change discussion capability of seat
        /// </summary>
        /// <param name="seatNumber">Number of the seat interested</param>
        /// <param name="enabled">true for capability discussion, false for capability visitor</param>
        public void ChangeSeatDiscussionCapability(int seatNumber, bool enabled)
        {
            base.Channel.ChangeSeatDiscussionCapability(seatNumber, enabled);
        }
        
        /// <summary>
        ///Change discussion capability of seat
        /// </summary>
        /// <param name="seatNumber">Number of the seat interested</param>
        /// <param name="enabled">true for capability discussion, false for capability visitor</param>
        public System.Threading.Tasks.Task ChangeSeatDiscussionCapabilityAsync(int seatNumber, bool enabled)
        {
            return base.Channel.ChangeSeatDiscussionCapabilityAsync(seatNumber, enabled);
        }
        
        /// <summary>
        ///Collect the vote results sent by each participants
        /// </summary>
        /// <param name="voteAgendaItemId">ID of the voting agenda item</param>
        /// <returns>
        /// <para>The run-time structure of the VotingAgendaItemResult demonstrate as below</para>
        /// <para>VotingAgendaItemResult</para>
        /// <para>---VotingAgendaItemMetaResult[0]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[0]</para>
        /// <para>---VotingAgendaItemMetaResult[1]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[0]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[1]</para>
        /// <para>---VotingAgendaItemMetaResult[2]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[0]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[1]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[2]</para>
        /// </returns>
        public SolnoRia.ClientFramework.Service.VotingAgendaItemResult GetVotingAgendaItemResult(int voteAgendaItemId)
        {
            return base.Channel.GetVotingAgendaItemResult(voteAgendaItemId);
        }
        
        /// <summary>
        ///Collect the vote results sent by each participants
        /// </summary>
        /// <param name="voteAgendaItemId">ID of the voting agenda item</param>
        /// <returns>
        /// <para>The run-time structure of the VotingAgendaItemResult demonstrate as below</para>
        /// <para>VotingAgendaItemResult</para>
        /// <para>---VotingAgendaItemMetaResult[0]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[0]</para>
        /// <para>---VotingAgendaItemMetaResult[1]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[0]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[1]</para>
        /// <para>---VotingAgendaItemMetaResult[2]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[0]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[1]</para>
        /// <para>------VotingAgendaItemResult.VotingAgendaItemDelegateResult[2]</para>
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.VotingAgendaItemResult> GetVotingAgendaItemResultAsync(int voteAgendaItemId)
        {
            return base.Channel.GetVotingAgendaItemResultAsync(voteAgendaItemId);
        }
        
        /// <summary>
        ///Reset the display of a unit
        /// </summary>
        /// <param name="micId">One seat including central unit and delegate unit </param>
        public void ResetDisplay(int micId)
        {
            base.Channel.ResetDisplay(micId);
        }
        
        /// <summary>
        ///Reset the display of a unit
        /// </summary>
        /// <param name="micId">One seat including central unit and delegate unit </param>
        public System.Threading.Tasks.Task ResetDisplayAsync(int micId)
        {
            return base.Channel.ResetDisplayAsync(micId);
        }
        
        /// <summary>
        ///List connected operator’s IP Address 
        /// </summary>
        /// <returns>
        /// Observable collections of ClientConnection
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientConnection> GetOperators()
        {
            return base.Channel.GetOperators();
        }
        
        /// <summary>
        ///List connected operator’s IP Address 
        /// </summary>
        /// <returns>
        /// Observable collections of ClientConnection
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientConnection>> GetOperatorsAsync()
        {
            return base.Channel.GetOperatorsAsync();
        }
        
        /// <summary>
        ///Send message to specified or all connected operator’s IP Address
        /// </summary>
        /// <param name="msg">MeesageBoard object</param>
        /// <returns>true if successful, false if not</returns>
        public bool SendMessage(SolnoRia.ClientFramework.Service.Message msg)
        {
            return base.Channel.SendMessage(msg);
        }
        
        /// <summary>
        ///Send message to specified or all connected operator’s IP Address
        /// </summary>
        /// <param name="msg">MeesageBoard object</param>
        /// <returns>true if successful, false if not</returns>
        public System.Threading.Tasks.Task<bool> SendMessageAsync(SolnoRia.ClientFramework.Service.Message msg)
        {
            return base.Channel.SendMessageAsync(msg);
        }
        
        /// <summary>
        ///Called by SolnoRiaClient to sync documents to signage
        /// </summary>
        /// <param name="option">DocumentSyncOptions</param>
        public void SyncDocumentWithSignage(ServerShared.DocumentSyncOption option)
        {
            base.Channel.SyncDocumentWithSignage(option);
        }
        
        /// <summary>
        ///Called by SolnoRiaClient to sync documents to signage
        /// </summary>
        /// <param name="option">DocumentSyncOptions</param>
        public System.Threading.Tasks.Task SyncDocumentWithSignageAsync(ServerShared.DocumentSyncOption option)
        {
            return base.Channel.SyncDocumentWithSignageAsync(option);
        }
        
        /// <summary>
        ///UnSync documents from signage
        /// </summary>
        public void UnSyncDocumentWithSignage()
        {
            base.Channel.UnSyncDocumentWithSignage();
        }
        
        /// <summary>
        ///UnSync documents from signage
        /// </summary>
        public System.Threading.Tasks.Task UnSyncDocumentWithSignageAsync()
        {
            return base.Channel.UnSyncDocumentWithSignageAsync();
        }
        
        /// <summary>
        ///Getting sync documents to signage setting are being sync or not
        /// </summary>
        /// <param name="isSynced">is Synced bool</param>
        /// <returns>DocumentSyncOption</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SolnoRia.ClientFramework.Service.GetSignageSyncOptionResponse SolnoRia.ClientFramework.Service.ICoCoSService.GetSignageSyncOption(SolnoRia.ClientFramework.Service.GetSignageSyncOptionRequest request)
        {
            return base.Channel.GetSignageSyncOption(request);
        }
        
        public ServerShared.DocumentSyncOption GetSignageSyncOption(out bool isSynced)
        {
            SolnoRia.ClientFramework.Service.GetSignageSyncOptionRequest inValue = new SolnoRia.ClientFramework.Service.GetSignageSyncOptionRequest();
            SolnoRia.ClientFramework.Service.GetSignageSyncOptionResponse retVal = ((SolnoRia.ClientFramework.Service.ICoCoSService)(this)).GetSignageSyncOption(inValue);
            isSynced = retVal.isSynced;
            return retVal.GetSignageSyncOptionResult;
        }
        
        /// <summary>
        ///Getting sync documents to signage setting are being sync or not
        /// </summary>
        /// <param name="isSynced">is Synced bool</param>
        /// <returns>DocumentSyncOption</returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.GetSignageSyncOptionResponse> GetSignageSyncOptionAsync(SolnoRia.ClientFramework.Service.GetSignageSyncOptionRequest request)
        {
            return base.Channel.GetSignageSyncOptionAsync(request);
        }

        /// <summary>
        ///Getting Document Scale (to a agenda item)
        /// </summary>
        /// <returns>string saved to agendaitem.text</returns>
        public string GetSyncDocumentScale()
        {
            return base.Channel.GetSyncDocumentScale();
        }
        
        /// <summary>
        ///Getting Document Scale (to a agenda item)
        /// </summary>
        /// <returns>string saved to agendaitem.text</returns>
        public System.Threading.Tasks.Task<string> GetSyncDocumentScaleAsync()
        {
            return base.Channel.GetSyncDocumentScaleAsync();
        }
        
        /// <summary>
        ///Getting Document ScrollTop (synced) which has been synced to signage
        /// </summary>
        /// <returns>double scale</returns>
        public double GetSyncDocumentScrollTop()
        {
            return base.Channel.GetSyncDocumentScrollTop();
        }
        
        /// <summary>
        ///Getting Document ScrollTop (synced) which has been synced to signage
        /// </summary>
        /// <returns>double scale</returns>
        public System.Threading.Tasks.Task<double> GetSyncDocumentScrollTopAsync()
        {
            return base.Channel.GetSyncDocumentScrollTopAsync();
        }
        
        /// <summary>
        ///Called by SolnoRiaClient to sync browser scroll position with signage
        /// </summary>
        /// <param name="scrollTop">Number representing vertical position</param>
        public void SyncPdfScrollTopWithSignage(double scrollTop)
        {
            base.Channel.SyncPdfScrollTopWithSignage(scrollTop);
        }
        
        /// <summary>
        ///Called by SolnoRiaClient to sync browser scroll position with signage
        /// </summary>
        /// <param name="scrollTop">Number representing vertical position</param>
        public System.Threading.Tasks.Task SyncPdfScrollTopWithSignageAsync(double scrollTop)
        {
            return base.Channel.SyncPdfScrollTopWithSignageAsync(scrollTop);
        }
        
        /// <summary>
        ///Enable generation of requests
        /// </summary>
        public void EnableRequestSessionMode()
        {
            base.Channel.EnableRequestSessionMode();
        }
        
        /// <summary>
        ///Enable generation of requests
        /// </summary>
        public System.Threading.Tasks.Task EnableRequestSessionModeAsync()
        {
            return base.Channel.EnableRequestSessionModeAsync();
        }
        
        /// <summary>
        ///Disable generation of requests
        /// </summary>
        public void DisableRequestSessionMode()
        {
            base.Channel.DisableRequestSessionMode();
        }
        
        /// <summary>
        ///Disable generation of requests
        /// </summary>
        public System.Threading.Tasks.Task DisableRequestSessionModeAsync()
        {
            return base.Channel.DisableRequestSessionModeAsync();
        }
        
        /// <summary>
        ///Start request session
        /// </summary>
        /// <param name="hostName">Peer address</param>
        /// <param name="sessionTime">total time of a request. e.g. 00:00:30 will cause the counter to start at 30 seconds</param>
        /// <param name="warningTime">time before the end of request. e.g. 00:00:30 will cause applications to start warning </param>
        /// <param name="countDown">true for counting down, false for counting up</param>
        public void StartRequestSession(string hostName, System.TimeSpan sessionTime, System.TimeSpan warningTime, bool countDown)
        {
            base.Channel.StartRequestSession(hostName, sessionTime, warningTime, countDown);
        }
        
        /// <summary>
        ///Start request session
        /// </summary>
        /// <param name="hostName">Peer address</param>
        /// <param name="sessionTime">total time of a request. e.g. 00:00:30 will cause the counter to start at 30 seconds</param>
        /// <param name="warningTime">time before the end of request. e.g. 00:00:30 will cause applications to start warning </param>
        /// <param name="countDown">true for counting down, false for counting up</param>
        public System.Threading.Tasks.Task StartRequestSessionAsync(string hostName, System.TimeSpan sessionTime, System.TimeSpan warningTime, bool countDown)
        {
            return base.Channel.StartRequestSessionAsync(hostName, sessionTime, warningTime, countDown);
        }
        
        /// <summary>
        ///Stop current request session
        /// </summary>
        public void StopRequestSession()
        {
            base.Channel.StopRequestSession();
        }
        
        /// <summary>
        ///Stop current request session
        /// </summary>
        public System.Threading.Tasks.Task StopRequestSessionAsync()
        {
            return base.Channel.StopRequestSessionAsync();
        }
        
        /// <summary>
        ///Get state of request session
        /// </summary>
        /// <returns>true if session started, false if not</returns>
        public bool GetRequestSessionState()
        {
            return base.Channel.GetRequestSessionState();
        }
        
        /// <summary>
        ///Get state of request session
        /// </summary>
        /// <returns>true if session started, false if not</returns>
        public System.Threading.Tasks.Task<bool> GetRequestSessionStateAsync()
        {
            return base.Channel.GetRequestSessionStateAsync();
        }
        
        /// <summary>
        ///Get if voting results are shown in 3 columns
        /// </summary>
        /// <returns>true if shown in 3 columns, false if not</returns>
        public bool ShowVotingResultIn3Column()
        {
            return base.Channel.ShowVotingResultIn3Column();
        }
        
        /// <summary>
        ///Get if voting results are shown in 3 columns
        /// </summary>
        /// <returns>true if shown in 3 columns, false if not</returns>
        public System.Threading.Tasks.Task<bool> ShowVotingResultIn3ColumnAsync()
        {
            return base.Channel.ShowVotingResultIn3ColumnAsync();
        }
        
        /// <summary>
        ///Get current request session settings
        /// </summary>
        public void GetRequestSessionSetting()
        {
            base.Channel.GetRequestSessionSetting();
        }
        
        /// <summary>
        ///Get current request session settings
        /// </summary>
        public System.Threading.Tasks.Task GetRequestSessionSettingAsync()
        {
            return base.Channel.GetRequestSessionSettingAsync();
        }
        
        /// <summary>
        ///Get changed request settings
        /// </summary>
        /// <param name="totalTime">total time of a request. e.g. 00:00:30 will cause the counter to start at 30 seconds</param>
        /// <param name="warningTime">time before the end of request. e.g. 00:00:30 will cause applications to start warning </param>
        /// <param name="countDown">true for counting down, false for counting up</param>
        public void ChangeRequestTimeSetting(System.TimeSpan totalTime, System.TimeSpan warningTime, bool countDown)
        {
            base.Channel.ChangeRequestTimeSetting(totalTime, warningTime, countDown);
        }
        
        /// <summary>
        ///Get changed request settings
        /// </summary>
        /// <param name="totalTime">total time of a request. e.g. 00:00:30 will cause the counter to start at 30 seconds</param>
        /// <param name="warningTime">time before the end of request. e.g. 00:00:30 will cause applications to start warning </param>
        /// <param name="countDown">true for counting down, false for counting up</param>
        public System.Threading.Tasks.Task ChangeRequestTimeSettingAsync(System.TimeSpan totalTime, System.TimeSpan warningTime, bool countDown)
        {
            return base.Channel.ChangeRequestTimeSettingAsync(totalTime, warningTime, countDown);
        }
        
        /// <summary>
        ///Get requests in session
        /// </summary>
        /// <param name="isRequestSessionList">retrieve either session list or array of live requests</param>
        /// <returns>Dictionary of request type and time of request</returns>
        public System.Collections.Generic.Dictionary<System.Guid, System.DateTime> GetRequestList(bool isRequestSessionList)
        {
            return base.Channel.GetRequestList(isRequestSessionList);
        }
        
        /// <summary>
        ///Get requests in session
        /// </summary>
        /// <param name="isRequestSessionList">retrieve either session list or array of live requests</param>
        /// <returns>Dictionary of request type and time of request</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.Guid, System.DateTime>> GetRequestListAsync(bool isRequestSessionList)
        {
            return base.Channel.GetRequestListAsync(isRequestSessionList);
        }
        
        /// <summary>
        ///User can set an offset value to change sensitivity of a seat.
        /// </summary>
        /// <param name="roomId">Id of room</param>
        /// <param name="seatNumber">Relative seat number (not channel number on central unit.</param>
        /// <param name="sensitivityOffset">Value -15 to 15</param>
        public void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset)
        {
            base.Channel.RoomSetSeatSensitivityOffset(roomId, seatNumber, sensitivityOffset);
        }
        
        /// <summary>
        ///User can set an offset value to change sensitivity of a seat.
        /// </summary>
        /// <param name="roomId">Id of room</param>
        /// <param name="seatNumber">Relative seat number (not channel number on central unit.</param>
        /// <param name="sensitivityOffset">Value -15 to 15</param>
        public System.Threading.Tasks.Task RoomSetSeatSensitivityOffsetAsync(int roomId, int seatNumber, int sensitivityOffset)
        {
            return base.Channel.RoomSetSeatSensitivityOffsetAsync(roomId, seatNumber, sensitivityOffset);
        }
        
        /// <summary>
        ///User can set an offset value to change sensitivity of a seat.
        /// </summary>
        /// <param name="meetingId">Id of meeting</param>
        /// <param name="seatNumber">Relative seat number (not channel number on central unit.</param>
        /// <param name="sensitivityOffset">Value -15 to 15</param>
        public void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset)
        {
            base.Channel.MeetingSetSeatSensitivityOffset(meetingId, seatNumber, sensitivityOffset);
        }
        
        /// <summary>
        ///User can set an offset value to change sensitivity of a seat.
        /// </summary>
        /// <param name="meetingId">Id of meeting</param>
        /// <param name="seatNumber">Relative seat number (not channel number on central unit.</param>
        /// <param name="sensitivityOffset">Value -15 to 15</param>
        public System.Threading.Tasks.Task MeetingSetSeatSensitivityOffsetAsync(int meetingId, int seatNumber, int sensitivityOffset)
        {
            return base.Channel.MeetingSetSeatSensitivityOffsetAsync(meetingId, seatNumber, sensitivityOffset);
        }
        
        /// <summary>
        ///Allows clients to send commands to close all opened popups on operator client 
        ///<para>Command is designed for remote websocket client</para>
        /// </summary>
        public void CloseOperatorPopup()
        {
            base.Channel.CloseOperatorPopup();
        }
        
        /// <summary>
        ///Allows clients to send commands to close all opened popups on operator client 
        ///<para>Command is designed for remote websocket client</para>
        /// </summary>
        public System.Threading.Tasks.Task CloseOperatorPopupAsync()
        {
            return base.Channel.CloseOperatorPopupAsync();
        }
        
        /// <summary>
        ///Retrieves the user badge behaviors on a meeting
        /// </summary>
        /// <param name="meetingId">Id of meeting</param>
        /// <returns>
        /// Returns user badge behaviors
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId)
        {
            return base.Channel.GetUserBadgeBehaviors(meetingId);
        }
        
        /// <summary>
        ///Retrieves the user badge behaviors on a meeting
        /// </summary>
        /// <param name="meetingId">Id of meeting</param>
        /// <returns>
        /// Returns user badge behaviors
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.UserBadgeBehavior>> GetUserBadgeBehaviorsAsync(int meetingId)
        {
            return base.Channel.GetUserBadgeBehaviorsAsync(meetingId);
        }

        /// <summary>
        ///Checks a specified function validation
        /// </summary>
        /// <param name="clientType">client type</param>
        /// <returns>returns true if valid</returns>
        public bool CheckClientLicense(string clientType)
        {
            return base.Channel.CheckClientLicense(clientType);
        }
        
        /// <summary>
        ///Checks a specified function validation
        /// </summary>
        /// <param name="clientType">client type</param>
        /// <returns>returns true if valid</returns>
        public System.Threading.Tasks.Task<bool> CheckClientLicenseAsync(string clientType)
        {
            return base.Channel.CheckClientLicenseAsync(clientType);
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <returns>
        /// The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit
        /// </returns>
        public SolnoRia.CameraControlSettings GetCameraControlSettings()
        {
            return base.Channel.GetCameraControlSettings();
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <returns>
        /// The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.CameraControlSettings> GetCameraControlSettingsAsync()
        {
            return base.Channel.GetCameraControlSettingsAsync();
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <returns>
        /// The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit
        /// </returns>
        public SolnoRia.Camera2ControlSettings GetCamera2ControlSettings()
        {
            return base.Channel.GetCamera2ControlSettings();
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <returns>
        /// The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.Camera2ControlSettings> GetCamera2ControlSettingsAsync()
        {
            return base.Channel.GetCamera2ControlSettingsAsync();
        }
        
        /// <summary>
        ///Enables microphone of all delegates currently in the meeting
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        public void SetDelegatesToMicrophones(int meetingId)
        {
            base.Channel.SetDelegatesToMicrophones(meetingId);
        }
        
        /// <summary>
        ///Enables microphone of all delegates currently in the meeting
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        public System.Threading.Tasks.Task SetDelegatesToMicrophonesAsync(int meetingId)
        {
            return base.Channel.SetDelegatesToMicrophonesAsync(meetingId);
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <param name="settings">The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit</param>
        /// <param name="needToRestart">Whether central unit needs a restart for the settings to work</param>
        public void SetCameraControlSettings(SolnoRia.CameraControlSettings settings, bool needToRestart)
        {
            base.Channel.SetCameraControlSettings(settings, needToRestart);
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <param name="settings">The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit</param>
        /// <param name="needToRestart">Whether central unit needs a restart for the settings to work</param>
        public System.Threading.Tasks.Task SetCameraControlSettingsAsync(SolnoRia.CameraControlSettings settings, bool needToRestart)
        {
            return base.Channel.SetCameraControlSettingsAsync(settings, needToRestart);
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <param name="settings">The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit</param>
        /// <param name="needToRestart">Whether central unit needs a restart for the settings to work</param>
        public void SetCamera2ControlSettings(SolnoRia.Camera2ControlSettings settings, bool needToRestart)
        {
            base.Channel.SetCamera2ControlSettings(settings, needToRestart);
        }
        
        /// <summary>
        ///Properties to control DFK camera, including image position, image transition and on screen language selection
        /// </summary>
        /// <param name="settings">The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit</param>
        /// <param name="needToRestart">Whether central unit needs a restart for the settings to work</param>
        public System.Threading.Tasks.Task SetCamera2ControlSettingsAsync(SolnoRia.Camera2ControlSettings settings, bool needToRestart)
        {
            return base.Channel.SetCamera2ControlSettingsAsync(settings, needToRestart);
        }
        
        /// <summary>
        ///Activate a specified camera protocol
        /// </summary>
        /// <param name="settings">The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit</param>
        public void ActivateCameraProtocol(SolnoRia.CameraControlSettings settings)
        {
            base.Channel.ActivateCameraProtocol(settings);
        }
        
        /// <summary>
        ///Activate a specified camera protocol
        /// </summary>
        /// <param name="settings">The properties(<see cref="SolnoRia.CameraControlSettings"/>) for DFK camera on central unit</param>
        public System.Threading.Tasks.Task ActivateCameraProtocolAsync(SolnoRia.CameraControlSettings settings)
        {
            return base.Channel.ActivateCameraProtocolAsync(settings);
        }
        
        /// <summary>
        ///Enables online edit mode status flag of current meeting
        /// </summary>
        /// <param name="clientId">Id of client</param>
        public void EnableEditMode(string clientId)
        {
            base.Channel.EnableEditMode(clientId);
        }
        
        /// <summary>
        ///Asynchronously Enables online edit mode status flag of current meeting
        /// </summary>
        /// <param name="clientId">Id of client</param>
        public System.Threading.Tasks.Task EnableEditModeAsync(string clientId)
        {
            return base.Channel.EnableEditModeAsync(clientId);
        }
        
        /// <summary>
        ///Disables online edit mode status of current meeting
        /// </summary>
        /// <param name="clientId">Id of client</param>
        public void DisableEditMode(string clientId)
        {
            base.Channel.DisableEditMode(clientId);
        }
        
        /// <summary>
        ///Asynchronously sables online edit mode status flag of current meeting
        /// </summary>
        /// <param name="clientId">Id of client</param>
        public System.Threading.Tasks.Task DisableEditModeAsync(string clientId)
        {
            return base.Channel.DisableEditModeAsync(clientId);
        }
        
        /// <summary>
        ///Returns a list of clients currently editting online meeting
        /// </summary>
        /// <returns>
        /// List of client id
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<string> GetClientsInEditMode()
        {
            return base.Channel.GetClientsInEditMode();
        }
        
        /// <summary>
        ///Asynchronously returns a list of clients currently editting online meeting
        /// </summary>
        /// <returns>
        /// List of client id
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetClientsInEditModeAsync()
        {
            return base.Channel.GetClientsInEditModeAsync();
        }
        
        /// <summary>
        ///Get global state of timers depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public bool GetAllTimersState()
        {
            return base.Channel.GetAllTimersState();
        }
        
        /// <summary>
        ///Get global state of timers depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public System.Threading.Tasks.Task<bool> GetAllTimersStateAsync()
        {
            return base.Channel.GetAllTimersStateAsync();
        }
        
        /// <summary>
        ///Get global state of conference timer depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timer is Running or Paused, false if the timer is Stopped
        /// </returns>
        public bool GetMeetingTimersState()
        {
            return base.Channel.GetMeetingTimersState();
        }
        
        /// <summary>
        ///Get global state of conference timer depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timer is Running or Paused, false if the timer is Stopped
        /// </returns>
        public System.Threading.Tasks.Task<bool> GetMeetingTimersStateAsync()
        {
            return base.Channel.GetMeetingTimersStateAsync();
        }
        
        /// <summary>
        ///Get global state of agenda items timer depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public bool GetAgendaItemTimersState()
        {
            return base.Channel.GetAgendaItemTimersState();
        }
        
        /// <summary>
        ///Get global state of agenda items timer depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public System.Threading.Tasks.Task<bool> GetAgendaItemTimersStateAsync()
        {
            return base.Channel.GetAgendaItemTimersStateAsync();
        }
        
        /// <summary>
        ///Get global state of group timers depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public bool GetGroupTimersState()
        {
            return base.Channel.GetGroupTimersState();
        }
        
        /// <summary>
        ///Get global state of group timers depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public System.Threading.Tasks.Task<bool> GetGroupTimersStateAsync()
        {
            return base.Channel.GetGroupTimersStateAsync();
        }
        
        /// <summary>
        ///Get global state of individual timers depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public bool GetndividualTimersState()
        {
            return base.Channel.GetndividualTimersState();
        }
        
        /// <summary>
        ///Get global state of individual timers depending on the current conference state
        /// </summary>
        /// <returns>
        /// Returns true if the timers are Running or Paused, false if the timers are Stopped
        /// </returns>
        public System.Threading.Tasks.Task<bool> GetndividualTimersStateAsync()
        {
            return base.Channel.GetndividualTimersStateAsync();
        }
        
        /// <summary>
        ///Create new meeting
        /// </summary>
        /// <param name="meeting">New meeting object to be created</param>
        /// <returns>Processor result containing Errordetail and Returnvalue</returns>
        public SolnoRia.ProcessorResult CreateMeeting(SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            return base.Channel.CreateMeeting(meeting);
        }
        
        /// <summary>
        ///Create new meeting
        /// </summary>
        /// <param name="meeting">New meeting object to be created</param>
        /// <returns>Processor result containing Errordetail and Returnvalue</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> CreateMeetingAsync(SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            return base.Channel.CreateMeetingAsync(meeting);
        }
        
        /// <summary>
        ///Sends command to each delegate unit to get the state of the RoomService.
        /// </summary>
        /// <returns>
        /// <para>The run-time structure of the RoomServiceState demonstrate as below</para>
        /// <para>RoomServiceState</para>
        /// <para>---List RoomServiceState.ServiceItems</para>
        /// <para>------Service</para>
        /// <para>------Active[i]</para>
        /// <para>(given that i is the seat channel number)</para>
        /// </returns>
        public SolnoRia.DataAccess.ErsRoomService.RoomServiceState GetRoomServiceState()
        {
            return base.Channel.GetRoomServiceState();
        }
        
        /// <summary>
        ///Sends command to each delegate unit to get the state of the RoomService.
        /// </summary>
        /// <returns>
        /// <para>The run-time structure of the RoomServiceState demonstrate as below</para>
        /// <para>RoomServiceState</para>
        /// <para>---List RoomServiceState.ServiceItems</para>
        /// <para>------Service</para>
        /// <para>------Active[i]</para>
        /// <para>(given that i is the seat channel number)</para>
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.DataAccess.ErsRoomService.RoomServiceState> GetRoomServiceStateAsync()
        {
            return base.Channel.GetRoomServiceStateAsync();
        }
        
        /// <summary>
        ///Synchronize all documents from database on the server machine to conferencing network.
        /// </summary>
        /// <param name="meetingId">Id of the meeting to be syncronized</param>
        public void SyncDocumentsToCentralUnit(int meetingId)
        {
            base.Channel.SyncDocumentsToCentralUnit(meetingId);
        }
        
        /// <summary>
        ///Synchronize all documents from database on the server machine to conferencing network.
        /// </summary>
        /// <param name="meetingId">Id of the meeting to be syncronized</param>
        public System.Threading.Tasks.Task SyncDocumentsToCentralUnitAsync(int meetingId)
        {
            return base.Channel.SyncDocumentsToCentralUnitAsync(meetingId);
        }
        
        /// <summary>
        ///Reports a spontaneous voice ‘on seat’ 
        /// </summary>
        /// <returns>
        /// Observable collections of MeetingUsersOnSeat
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Dto.Meeting.MeetingUserOnSeat> GetMeetingUsersOnSeat()
        {
            return base.Channel.GetMeetingUsersOnSeat();
        }
        
        /// <summary>
        ///Reports a spontaneous voice ‘on seat’ 
        /// </summary>
        /// <returns>
        /// Observable collections of MeetingUsersOnSeat
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Dto.Meeting.MeetingUserOnSeat>> GetMeetingUsersOnSeatAsync()
        {
            return base.Channel.GetMeetingUsersOnSeatAsync();
        }
        
        /// <summary>
        ///Get current active agendaItem
        /// </summary>
        /// <returns>
        /// return integer
        /// </returns>
        public int GetActiveAgendaItem()
        {
            return base.Channel.GetActiveAgendaItem();
        }
        
        /// <summary>
        ///Get current active agendaItem
        /// </summary>
        /// <returns>
        /// return integer
        /// </returns>
        public System.Threading.Tasks.Task<int> GetActiveAgendaItemAsync()
        {
            return base.Channel.GetActiveAgendaItemAsync();
        }
        
        /// <summary>
        ///Get the initialization progress of delegate list, PDFs
        /// </summary>
        /// <returns>Shows if all units are initialized</returns>
        public bool GetInitializaionListSyncState()
        {
            return base.Channel.GetInitializaionListSyncState();
        }
        
        /// <summary>
        ///Get the initialization progress of delegate list, PDFs
        /// </summary>
        /// <returns>Shows if all units are initialized</returns>
        public System.Threading.Tasks.Task<bool> GetInitializaionListSyncStateAsync()
        {
            return base.Channel.GetInitializaionListSyncStateAsync();
        }

        /// <summary>
        ///Get Nonvoted voting agenda items
        /// </summary>
        /// <param name="agendaId">agendaId </param>
        /// <returns>
        /// Observable collections of VotingAgendaItems
        /// </returns>
        /// <remarks>
        /// If nonvoted voting agenda items are not available, returns an empty VotingAgendaItem object
        /// </remarks>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId)
        {
            return base.Channel.GetNonVotedVotingAgendaItems(agendaId);
        }
        
        /// <summary>
        ///Get Nonvoted voting agenda items
        /// </summary>
        /// <param name="agendaId">agendaId </param>
        /// <returns>
        /// Observable collections of VotingAgendaItems
        /// </returns>
        /// <remarks>
        /// If nonvoted voting agenda items are not available, returns an empty VotingAgendaItem object
        /// </remarks>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingAgendaItem>> GetNonVotedVotingAgendaItemsAsync(int agendaId)
        {
            return base.Channel.GetNonVotedVotingAgendaItemsAsync(agendaId);
        }

        /// <summary>
        ///Binding the voting items
        /// </summary>
        /// <param name="srcVotingItemId">Source votingitem id </param>
        /// <param name="tarVotingItemIds">Target votingitem id list</param>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public SolnoRia.ProcessorResult BundingVotingItems(int srcVotingItemId, System.Collections.ObjectModel.ObservableCollection<int> tarVotingItemIds)
        {
            return base.Channel.BundingVotingItems(srcVotingItemId, tarVotingItemIds);
        }
        
        /// <summary>
        ///Binding the voting items
        /// </summary>
        /// <param name="srcVotingItemId">Source votingitem id </param>
        /// <param name="tarVotingItemIds">Target votingitem id list</param>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> BundingVotingItemsAsync(int srcVotingItemId, System.Collections.ObjectModel.ObservableCollection<int> tarVotingItemIds)
        {
            return base.Channel.BundingVotingItemsAsync(srcVotingItemId, tarVotingItemIds);
        }

        /// <summary>
        ///Loading unicos startup screen settings
        /// </summary>
        /// <param name="backgrouondColor">enum CoConPDFSettingsBackGround {White = 0, Grey, DarkGray, Black, Red, LightRed, SaleGreen, SkyBlue}</param>
        /// <param name="fontColor">integer value</param>
        /// <param name="fontSize">integer value</param>
        /// <param name="logoPosition">enum CoConStartupConfigurationPosition {Top = 0, Middle, Bottom }</param>
        /// <param name="logoPath">file full path</param>
        public void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath)
        {
            base.Channel.SetUnicosStartupScreen(backgrouondColor, fontColor, fontSize, logoPosition, logoPath);
        }
        
        /// <summary>
        ///Loading unicos startup screen settings
        /// </summary>
        /// <param name="backgrouondColor">enum CoConPDFSettingsBackGround {White = 0, Grey, DarkGray, Black, Red, LightRed, SaleGreen, SkyBlue}</param>
        /// <param name="fontColor">integer value</param>
        /// <param name="fontSize">integer value</param>
        /// <param name="logoPosition">enum CoConStartupConfigurationPosition {Top = 0, Middle, Bottom }</param>
        /// <param name="logoPath">file full path</param>
        public System.Threading.Tasks.Task SetUnicosStartupScreenAsync(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath)
        {
            return base.Channel.SetUnicosStartupScreenAsync(backgrouondColor, fontColor, fontSize, logoPosition, logoPath);
        }
        
        /// <summary>
        ///Updates the nameplate settings of a meeting
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="nameplateLayoutId">id of new nameplate layout for this meeting</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId)
        {
            return base.Channel.UpdateMeetingNameplateLayout(meetingId, nameplateLayoutId);
        }
        
        /// <summary>
        ///Updates the nameplate settings of a meeting
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="nameplateLayoutId">id of new nameplate layout for this meeting</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> UpdateMeetingNameplateLayoutAsync(int meetingId, string nameplateLayoutId)
        {
            return base.Channel.UpdateMeetingNameplateLayoutAsync(meetingId, nameplateLayoutId);
        }
        
        /// <summary>
        ///Updates the nameplate layout of a delegate
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="delegateId">Id of the delegate</param>
        /// <param name="nameplateLayoutId">Id of the nameplate layout</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId)
        {
            return base.Channel.UpdateDelegateNameplateLayout(meetingId, delegateId, nameplateLayoutId);
        }
        
        /// <summary>
        ///Updates the nameplate layout of a delegate
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="delegateId">Id of the delegate</param>
        /// <param name="nameplateLayoutId">Id of the nameplate layout</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> UpdateDelegateNameplateLayoutAsync(int meetingId, int delegateId, string nameplateLayoutId)
        {
            return base.Channel.UpdateDelegateNameplateLayoutAsync(meetingId, delegateId, nameplateLayoutId);
        }
        
        /// <summary>
        ///Resets the nameplate layout of a delegate to meeting nameplate layout
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="delegateId">Id of the delegate</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId)
        {
            return base.Channel.ResetDelegateNameplateLayout(meetingId, delegateId);
        }
        
        /// <summary>
        ///Resets the nameplate layout of a delegate to meeting nameplate layout
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="delegateId">Id of the delegate</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> ResetDelegateNameplateLayoutAsync(int meetingId, int delegateId)
        {
            return base.Channel.ResetDelegateNameplateLayoutAsync(meetingId, delegateId);
        }
        
        /// <summary>
        ///Updates the front and back images to be used for NFC nameplate layouts
        /// </summary>
        /// <param name="delegateId">Id of the delegate</param>
        /// <param name="frontImage">front image in byte array(PNG format) or string FILL_DEFAULT</param>
        /// <param name="backImage">back image in byte array(PNG format) or null</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage)
        {
            return base.Channel.UpdateDelegateNameplateImages(delegateId, frontImage, backImage);
        }
        
        /// <summary>
        ///Updates the front and back images to be used for NFC nameplate layouts
        /// </summary>
        /// <param name="delegateId">Id of the delegate</param>
        /// <param name="frontImage">front image in byte array(PNG format) or string FILL_DEFAULT</param>
        /// <param name="backImage">back image in byte array(PNG format) or null</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> UpdateDelegateNameplateImagesAsync(int delegateId, byte[] frontImage, byte[] backImage)
        {
            return base.Channel.UpdateDelegateNameplateImagesAsync(delegateId, frontImage, backImage);
        }
        
        /// <summary>
        ///Updates the nameplate layout of a delegate
        /// </summary>
        /// <param name="delegateId">Id of the delegate</param>
        /// <param name="nameplateLayoutId">Id of the nameplate layout</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId)
        {
            return base.Channel.UpdateUserNameplateLayout(delegateId, nameplateLayoutId);
        }
        
        /// <summary>
        ///Updates the nameplate layout of a delegate
        /// </summary>
        /// <param name="delegateId">Id of the delegate</param>
        /// <param name="nameplateLayoutId">Id of the nameplate layout</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> UpdateUserNameplateLayoutAsync(int delegateId, string nameplateLayoutId)
        {
            return base.Channel.UpdateUserNameplateLayoutAsync(delegateId, nameplateLayoutId);
        }
        
        /// <summary>
        ///Publishes the nameplate images to NFC tag associated with this delegate
        /// </summary>
        /// <param name="delegateId">Id of the delegate</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult PublishDelegateNameplateImages(int delegateId)
        {
            return base.Channel.PublishDelegateNameplateImages(delegateId);
        }
        
        /// <summary>
        ///Publishes the nameplate images to NFC tag associated with this delegate
        /// </summary>
        /// <param name="delegateId">Id of the delegate</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> PublishDelegateNameplateImagesAsync(int delegateId)
        {
            return base.Channel.PublishDelegateNameplateImagesAsync(delegateId);
        }
        
        /// <summary>
        ///Gets the time values for the meeting timer
        /// </summary>
        /// <returns>
        /// Collection of timeValues for meeting timer.
        /// </returns>
        public ServerShared.CoConTimer GetMeetingTimer()
        {
            return base.Channel.GetMeetingTimer();
        }
        
        /// <summary>
        ///Gets the time values for the meeting timer
        /// </summary>
        /// <returns>
        /// Collection of timeValues for meeting timer.
        /// </returns>
        public System.Threading.Tasks.Task<ServerShared.CoConTimer> GetMeetingTimerAsync()
        {
            return base.Channel.GetMeetingTimerAsync();
        }
        
        /// <summary>
        ///Gets the time values for the agenda item timer
        /// </summary>
        /// <returns>
        /// Collection of timeValues for timers.
        /// </returns>
        public ServerShared.CoConTimer GetActiveAgendaTimer()
        {
            return base.Channel.GetActiveAgendaTimer();
        }
        
        /// <summary>
        ///Gets the time values for the agenda item timer
        /// </summary>
        /// <returns>
        /// Collection of timeValues for timers.
        /// </returns>
        public System.Threading.Tasks.Task<ServerShared.CoConTimer> GetActiveAgendaTimerAsync()
        {
            return base.Channel.GetActiveAgendaTimerAsync();
        }
        
        /// <summary>
        ///Gets the time values for the voting timer
        /// </summary>
        /// <returns>
        /// Collection of timeValues for voting timer.
        /// </returns>
        public ServerShared.CoConTimer GetVotingTimer()
        {
            return base.Channel.GetVotingTimer();
        }
        
        /// <summary>
        ///Gets the time values for the voting timer
        /// </summary>
        /// <returns>
        /// Collection of timeValues for voting timer.
        /// </returns>
        public System.Threading.Tasks.Task<ServerShared.CoConTimer> GetVotingTimerAsync()
        {
            return base.Channel.GetVotingTimerAsync();
        }
        
        /// <summary>
        ///Gets the time values for the seat timers
        /// </summary>
        /// <returns>
        /// Collection of timeValues for seat timers associated for each seat.
        /// </returns>
        public System.Collections.Generic.Dictionary<int, ServerShared.CoConTimer> GetSeatsTimer()
        {
            return base.Channel.GetSeatsTimer();
        }
        
        /// <summary>
        ///Gets the time values for the seat timers
        /// </summary>
        /// <returns>
        /// Collection of timeValues for seat timers associated for each seat.
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, ServerShared.CoConTimer>> GetSeatsTimerAsync()
        {
            return base.Channel.GetSeatsTimerAsync();
        }
        
        /// <summary>
        ///Gets the time values for the delegate timers
        /// </summary>
        /// <returns>
        /// Collection of timeValues for delegate timers associated for each delegate.
        /// </returns>
        public System.Collections.Generic.Dictionary<int, ServerShared.CoConTimer> GetDelegatesTimer()
        {
            return base.Channel.GetDelegatesTimer();
        }
        
        /// <summary>
        ///Gets the time values for the delegate timers
        /// </summary>
        /// <returns>
        /// Collection of timeValues for delegate timers associated for each delegate.
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, ServerShared.CoConTimer>> GetDelegatesTimerAsync()
        {
            return base.Channel.GetDelegatesTimerAsync();
        }
        
        /// <summary>
        ///Gets the time values for the group timers
        /// </summary>
        /// <returns>
        /// Collection of timeValues for group timers associated for each group.
        /// </returns>
        public System.Collections.Generic.Dictionary<int, ServerShared.CoConGroupTimer> GetGroupsTimer()
        {
            return base.Channel.GetGroupsTimer();
        }
        
        /// <summary>
        ///Gets the time values for the group timers
        /// </summary>
        /// <returns>
        /// Collection of timeValues for group timers associated for each group.
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, ServerShared.CoConGroupTimer>> GetGroupsTimerAsync()
        {
            return base.Channel.GetGroupsTimerAsync();
        }
        
        /// <summary>
        ///Update the Room if needed
        /// </summary>
        public void UpdateRoom()
        {
            base.Channel.UpdateRoom();
        }
        
        /// <summary>
        ///Update the Room if needed
        /// </summary>
        public System.Threading.Tasks.Task UpdateRoomAsync()
        {
            return base.Channel.UpdateRoomAsync();
        }

        /// <summary>
        ///Get all conference services defined.
        /// </summary>
        /// <returns>
        /// Return list of ConferenceService.
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.ConferenceService> GetCaterings()
        {
            return base.Channel.GetCaterings();
        }
        
        /// <summary>
        ///Get all conference services defined.
        /// </summary>
        /// <returns>
        /// Return list of ConferenceService.
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.ConferenceService>> GetCateringsAsync()
        {
            return base.Channel.GetCateringsAsync();
        }
        
        /// <summary>
        ///Add a new conference service.
        /// </summary>
        /// <param name="catering">A new conference service to be added.</param>
        /// <returns>
        /// Returns whether the operation succeeded.
        /// </returns>
        public SolnoRia.ProcessorResult AddCatering(SolnoRia.ClientFramework.Service.ConferenceService catering)
        {
            return base.Channel.AddCatering(catering);
        }
        
        /// <summary>
        ///Add a new conference service.
        /// </summary>
        /// <param name="catering">A new conference service to be added.</param>
        /// <returns>
        /// Returns whether the operation succeeded.
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> AddCateringAsync(SolnoRia.ClientFramework.Service.ConferenceService catering)
        {
            return base.Channel.AddCateringAsync(catering);
        }
        
        /// <summary>
        ///Update a conference service.
        /// </summary>
        /// <param name="catering">A conference service to be updated.</param>
        /// <returns>
        /// Returns whether the operation succeeded.
        /// </returns>
        public bool UpdateCatering(SolnoRia.ClientFramework.Service.ConferenceService catering)
        {
            return base.Channel.UpdateCatering(catering);
        }
        
        /// <summary>
        ///Update a conference service.
        /// </summary>
        /// <param name="catering">A conference service to be updated.</param>
        /// <returns>
        /// Returns whether the operation succeeded.
        /// </returns>
        public System.Threading.Tasks.Task<bool> UpdateCateringAsync(SolnoRia.ClientFramework.Service.ConferenceService catering)
        {
            return base.Channel.UpdateCateringAsync(catering);
        }
        
        /// <summary>
        ///Get a conference service information.
        /// </summary>
        /// <param name="id">Id of the conference service to get.</param>
        /// <returns>
        /// Returns the conference service information.
        /// </returns>
        public SolnoRia.ClientFramework.Service.ConferenceService GetCatering(int id)
        {
            return base.Channel.GetCatering(id);
        }
        
        /// <summary>
        ///Get a conference service information.
        /// </summary>
        /// <param name="id">Id of the conference service to get.</param>
        /// <returns>
        /// Returns the conference service information.
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.ConferenceService> GetCateringAsync(int id)
        {
            return base.Channel.GetCateringAsync(id);
        }
        
        /// <summary>
        ///Remove a conference service.
        /// </summary>
        /// <param name="id">Id of the conference service service to remove.</param>
        /// <returns>
        /// Returns whether the operation succeeded.
        /// </returns>
        public bool RemoveCatering(int id)
        {
            return base.Channel.RemoveCatering(id);
        }
        
        /// <summary>
        ///Remove a conference service.
        /// </summary>
        /// <param name="id">Id of the conference service service to remove.</param>
        /// <returns>
        /// Returns whether the operation succeeded.
        /// </returns>
        public System.Threading.Tasks.Task<bool> RemoveCateringAsync(int id)
        {
            return base.Channel.RemoveCateringAsync(id);
        }
        
        /// <summary>
        ///Enable a conference service ation for a specific meeting.
        /// </summary>
        /// <param name="meetingId">Id of the meeting.</param>
        /// <param name="cateringItemId">Id of the conference service item to be enabled.</param>
        /// <returns>
        /// Returns wether the operation succeededd.
        /// </returns>
        public bool EnableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            return base.Channel.EnableCateringItemForMeeting(meetingId, cateringItemId);
        }
        
        /// <summary>
        ///Enable a conference service ation for a specific meeting.
        /// </summary>
        /// <param name="meetingId">Id of the meeting.</param>
        /// <param name="cateringItemId">Id of the conference service item to be enabled.</param>
        /// <returns>
        /// Returns wether the operation succeededd.
        /// </returns>
        public System.Threading.Tasks.Task<bool> EnableCateringItemForMeetingAsync(int meetingId, int cateringItemId)
        {
            return base.Channel.EnableCateringItemForMeetingAsync(meetingId, cateringItemId);
        }
        
        /// <summary>
        ///Disable a conference service ation for a specific meeting.
        /// </summary>
        /// <param name="meetingId">Id of the meeting.</param>
        /// <param name="cateringItemId">Id of the conference service item to be disabled.</param>
        /// <returns>
        /// Returns wether the operation succeeded.
        /// </returns>
        public bool DisableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            return base.Channel.DisableCateringItemForMeeting(meetingId, cateringItemId);
        }
        
        /// <summary>
        ///Disable a conference service ation for a specific meeting.
        /// </summary>
        /// <param name="meetingId">Id of the meeting.</param>
        /// <param name="cateringItemId">Id of the conference service item to be disabled.</param>
        /// <returns>
        /// Returns wether the operation succeeded.
        /// </returns>
        public System.Threading.Tasks.Task<bool> DisableCateringItemForMeetingAsync(int meetingId, int cateringItemId)
        {
            return base.Channel.DisableCateringItemForMeetingAsync(meetingId, cateringItemId);
        }

        /// <summary>
        ///Retrieves if the authentication needed to be shown for the delegates in the meeting.
        /// </summary>
        /// <returns>
        /// MeetingAuthenticationMode value
        /// </returns>
        public SolnoRia.MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode()
        {
            return base.Channel.GetDefaultMeetingAuthenticationMode();
        }
        
        /// <summary>
        ///Retrieves if the authentication needed to be shown for the delegates in the meeting.
        /// </summary>
        /// <returns>
        /// MeetingAuthenticationMode value
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.MeetingAuthenticationMode> GetDefaultMeetingAuthenticationModeAsync()
        {
            return base.Channel.GetDefaultMeetingAuthenticationModeAsync();
        }
        
        /// <summary>
        ///Retrieves the authentication method the C433 unit is using.
        /// </summary>
        /// <returns>
        /// CoconAuthenticationMethod value
        /// </returns>
        public SolnoRia.CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod()
        {
            return base.Channel.GetDefaultCoconAuthenticationMethod();
        }
        
        /// <summary>
        ///Retrieves the authentication method the C433 unit is using.
        /// </summary>
        /// <returns>
        /// CoconAuthenticationMethod value
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.CoconAuthenticationMethod> GetDefaultCoconAuthenticationMethodAsync()
        {
            return base.Channel.GetDefaultCoconAuthenticationMethodAsync();
        }
        
        /// <summary>
        ///Retrieves if the authentication of the delegates for the meeting should be
        ///conducted using RFID doors or AD server like Novell.
        /// </summary>
        /// <returns>
        /// MeetingAuthenticationType value
        /// </returns>
        public SolnoRia.MeetingAuthenticationType GetDefaultMeetingAuthenticationType()
        {
            return base.Channel.GetDefaultMeetingAuthenticationType();
        }
        
        /// <summary>
        ///Retrieves if the authentication of the delegates for the meeting should be
        ///conducted using RFID doors or AD server like Novell.
        /// </summary>
        /// <returns>
        /// MeetingAuthenticationType value
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.MeetingAuthenticationType> GetDefaultMeetingAuthenticationTypeAsync()
        {
            return base.Channel.GetDefaultMeetingAuthenticationTypeAsync();
        }
        
        /// <summary>
        ///Retrieves if the authentication of the user for login should be
        ///conducted using RFID or biometric.
        /// </summary>
        /// <returns>
        /// LoginAuthenticationType value
        /// </returns>
        public SolnoRia.ClientFramework.Service.LoginAuthenticationType GetDefaultLoginAuthenticationType()
        {
            return base.Channel.GetDefaultLoginAuthenticationType();
        }
        
        /// <summary>
        ///Retrieves if the authentication of the user for login should be
        ///conducted using RFID or biometric.
        /// </summary>
        /// <returns>
        /// LoginAuthenticationType value
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.LoginAuthenticationType> GetDefaultLoginAuthenticationTypeAsync()
        {
            return base.Channel.GetDefaultLoginAuthenticationTypeAsync();
        }

        /// <summary>
        ///Send unanimous voting value after voting completeion
        /// </summary>
        /// <param name="votingAgendaId">voting agenda Id</param>
        /// <param name="votingOptionId">selected voting option id (in most cases should be 1 if all voted yes)</param>
        /// <returns>ProcessorResult</returns>
        public SolnoRia.ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId)
        {
            return base.Channel.DoUnanimousVoting(votingAgendaId, votingOptionId);
        }
        
        /// <summary>
        ///Send unanimous voting value after voting completeion
        /// </summary>
        /// <param name="votingAgendaId">voting agenda Id</param>
        /// <param name="votingOptionId">selected voting option id (in most cases should be 1 if all voted yes)</param>
        /// <returns>ProcessorResult</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> DoUnanimousVotingAsync(int votingAgendaId, int votingOptionId)
        {
            return base.Channel.DoUnanimousVotingAsync(votingAgendaId, votingOptionId);
        }

        /// <summary>
        ///Authentication Information that contains the Delegate status on each seat
        /// </summary>
        /// <returns>
        /// Observable collections of SeatAuthenticationStatus
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<ServerShared.Dto.SeatAuthenticationStatus> GetAllDelegateOnSeatStatus()
        {
            return base.Channel.GetAllDelegateOnSeatStatus();
        }
        
        /// <summary>
        ///Authentication Information that contains the Delegate status on each seat
        /// </summary>
        /// <returns>
        /// Observable collections of SeatAuthenticationStatus
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ServerShared.Dto.SeatAuthenticationStatus>> GetAllDelegateOnSeatStatusAsync()
        {
            return base.Channel.GetAllDelegateOnSeatStatusAsync();
        }
        
        /// <summary>
        ///Get all login states as processor result containing the login date when not anonymous
        /// </summary>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public SolnoRia.ProcessorResult<System.Collections.Generic.List<SolnoRia.SeatLoginState>> GetAllSeatLoginState()
        {
            return base.Channel.GetAllSeatLoginState();
        }
        
        /// <summary>
        ///Get all login states as processor result containing the login date when not anonymous
        /// </summary>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult<System.Collections.Generic.List<SolnoRia.SeatLoginState>>> GetAllSeatLoginStateAsync()
        {
            return base.Channel.GetAllSeatLoginStateAsync();
        }
        
        /// <summary>
        ///List of presence states for each seat
        /// </summary>
        /// <returns>
        /// Observable collections of SeatBadgeState
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.SeatBadgeState> GetAllSeatBadgeState()
        {
            return base.Channel.GetAllSeatBadgeState();
        }
        
        /// <summary>
        ///List of presence states for each seat
        /// </summary>
        /// <returns>
        /// Observable collections of SeatBadgeState
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.SeatBadgeState>> GetAllSeatBadgeStateAsync()
        {
            return base.Channel.GetAllSeatBadgeStateAsync();
        }
        
        /// <summary>
        ///Get group speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for groups
        /// </returns>
        public SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId)
        {
            return base.Channel.GetGroupSpeechTimeSettings(meetingId);
        }
        
        /// <summary>
        ///Get group speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for groups
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings> GetGroupSpeechTimeSettingsAsync(int meetingId)
        {
            return base.Channel.GetGroupSpeechTimeSettingsAsync(meetingId);
        }
        
        /// <summary>
        ///Get meeting speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for meeting
        /// </returns>
        public MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId)
        {
            return base.Channel.GetMeetingSpeechTimeSettings(meetingId);
        }
        
        /// <summary>
        ///Get meeting speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for meeting
        /// </returns>
        public System.Threading.Tasks.Task<MeetingSpeechTimeSettings> GetMeetingSpeechTimeSettingsAsync(int meetingId)
        {
            return base.Channel.GetMeetingSpeechTimeSettingsAsync(meetingId);
        }

        /// <summary>
        ///Get agendaitem speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for agendaitem
        /// </returns>
        public SolnoRia.ClientFramework.Service.AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId)
        {
            return base.Channel.GetAgendaItemSpeechTimeSettings(meetingId);
        }
        
        /// <summary>
        ///Get agendaitem speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for agendaitem
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.AgendaItemSpeechTimeSettings> GetAgendaItemSpeechTimeSettingsAsync(int meetingId)
        {
            return base.Channel.GetAgendaItemSpeechTimeSettingsAsync(meetingId);
        }

        /// <summary>
        ///Get voting speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for voting
        /// </returns>
        public SolnoRia.ClientFramework.Service.VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId)
        {
            return base.Channel.GetVotingAgendaTimeSettings(meetingId);
        }
        
        /// <summary>
        ///Get voting speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for voting
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.VotingAgendaTimeSettings> GetVotingAgendaTimeSettingsAsync(int meetingId)
        {
            return base.Channel.GetVotingAgendaTimeSettingsAsync(meetingId);
        }
        
        /// <summary>
        ///Get user speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for user
        /// </returns>
        public SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId)
        {
            return base.Channel.GetIndividualSpeechTimeSettings(meetingId);
        }
        
        /// <summary>
        ///Get user speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <returns>
        /// Returns time settings for user
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings> GetIndividualSpeechTimeSettingsAsync(int meetingId)
        {
            return base.Channel.GetIndividualSpeechTimeSettingsAsync(meetingId);
        }
        
        /// <summary>
        ///Get seat speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="seatNumber">A seat number</param>
        /// <returns>
        /// Returns time settings for seat number
        /// </returns>
        public SolnoRia.ClientFramework.Service.SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber)
        {
            return base.Channel.GetMeetingSeatSpeechTimeSettings(meetingId, seatNumber);
        }
        
        /// <summary>
        ///Get seat speech time settings for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="seatNumber">A seat number</param>
        /// <returns>
        /// Returns time settings for seat number
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.SeatSpeechTimeSettings> GetMeetingSeatSpeechTimeSettingsAsync(int meetingId, int seatNumber)
        {
            return base.Channel.GetMeetingSeatSpeechTimeSettingsAsync(meetingId, seatNumber);
        }
        
        /// <summary>
        ///Get agenda item information for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="agendaItemId">Id of an agenda item</param>
        /// <returns>
        /// Returns agenda
        /// </returns>
        public SolnoRia.ClientFramework.Service.AgendaItem GetAgendaItem(int meetingId, int agendaItemId)
        {
            return base.Channel.GetAgendaItem(meetingId, agendaItemId);
        }
        
        /// <summary>
        ///Get agenda item information for meeting
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="agendaItemId">Id of an agenda item</param>
        /// <returns>
        /// Returns agenda
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.AgendaItem> GetAgendaItemAsync(int meetingId, int agendaItemId)
        {
            return base.Channel.GetAgendaItemAsync(meetingId, agendaItemId);
        }
        
        /// <summary>
        ///Get user speech time settings for a specified user Id
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="userId">Id of the corresponding user</param>
        /// <returns>
        /// Returns time settings for specified user Id
        /// </returns>
        public SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId)
        {
            return base.Channel.GetMeetingUserSpeechTimeSettings(meetingId, userId);
        }
        
        /// <summary>
        ///Get user speech time settings for a specified user Id
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="userId">Id of the corresponding user</param>
        /// <returns>
        /// Returns time settings for specified user Id
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings> GetMeetingUserSpeechTimeSettingsAsync(int meetingId, int userId)
        {
            return base.Channel.GetMeetingUserSpeechTimeSettingsAsync(meetingId, userId);
        }
        
        /// <summary>
        ///Get group speech time settings for a specified group Id
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="groupId">Id of the corresponding group</param>
        /// <returns>
        /// Returns time settings for specified group Id
        /// </returns>
        public SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId)
        {
            return base.Channel.GetMeetingGroupSpeechTimeSettings(meetingId, groupId);
        }
        
        /// <summary>
        ///Get group speech time settings for a specified group Id
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="groupId">Id of the corresponding group</param>
        /// <returns>
        /// Returns time settings for specified group Id
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings> GetMeetingGroupSpeechTimeSettingsAsync(int meetingId, int groupId)
        {
            return base.Channel.GetMeetingGroupSpeechTimeSettingsAsync(meetingId, groupId);
        }
        
        /// <summary>
        ///Get all delegates in a meeting with their attached data
        /// </summary>
        /// <returns>
        /// Observable collections of MeetingUser
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.MeetingUser> GetMeetingDelegatesPictureData(int meetingId)
        {
            return base.Channel.GetMeetingDelegatesPictureData(meetingId);
        }
        
        /// <summary>
        ///Get all delegates in a meeting with their attached data
        /// </summary>
        /// <returns>
        /// Observable collections of MeetingUser
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.MeetingUser>> GetMeetingDelegatesPictureDataAsync(int meetingId)
        {
            return base.Channel.GetMeetingDelegatesPictureDataAsync(meetingId);
        }

        /// <summary>
        ///Get file from database
        /// </summary>
        /// <param name="fileName">Name of the file the be get</param>
        /// <returns>
        /// Returns file in byte[] format
        /// </returns>
        public byte[] GetFile(string fileName)
        {
            return base.Channel.GetFile(fileName);
        }
        
        /// <summary>
        ///Get file from database
        /// </summary>
        /// <param name="fileName">Name of the file the be get</param>
        /// <returns>
        /// Returns file in byte[] format
        /// </returns>
        public System.Threading.Tasks.Task<byte[]> GetFileAsync(string fileName)
        {
            return base.Channel.GetFileAsync(fileName);
        }
        
        /// <summary>
        ///add new delegate to the database 
        /// </summary>
        /// <param name="user">User with all required fields</param>
        /// <returns>
        /// returns delegate with generated ID
        /// </returns>
        public SolnoRia.ClientFramework.Service.User AddDelegate(SolnoRia.ClientFramework.Service.User user)
        {
            return base.Channel.AddDelegate(user);
        }
        
        /// <summary>
        ///add new delegate to the database 
        /// </summary>
        /// <param name="user">User with all required fields</param>
        /// <returns>
        /// returns delegate with generated ID
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.User> AddDelegateAsync(SolnoRia.ClientFramework.Service.User user)
        {
            return base.Channel.AddDelegateAsync(user);
        }
        
        /// <summary>
        ///return default NFIQ value
        /// </summary>
        /// <returns>
        /// Returns integer value between 1 and 6
        /// </returns>
        public int GetDefaultNFIQValue()
        {
            return base.Channel.GetDefaultNFIQValue();
        }
        
        /// <summary>
        ///return default NFIQ value
        /// </summary>
        /// <returns>
        /// Returns integer value between 1 and 6
        /// </returns>
        public System.Threading.Tasks.Task<int> GetDefaultNFIQValueAsync()
        {
            return base.Channel.GetDefaultNFIQValueAsync();
        }
        
        public bool AddDelegates(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> users)
        {
            return base.Channel.AddDelegates(users);
        }
        
        public System.Threading.Tasks.Task<bool> AddDelegatesAsync(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> users)
        {
            return base.Channel.AddDelegatesAsync(users);
        }
        
        /// <summary>
        ///Edit existing delegate in the database table DelegateTable
        /// </summary>
        /// <param name="user">User with all required fields</param>
        /// <returns>
        /// returns ProcessorResult depending on the edit status
        /// </returns>
        public SolnoRia.ProcessorResult EditDelegate(SolnoRia.ClientFramework.Service.User user)
        {
            return base.Channel.EditDelegate(user);
        }
        
        /// <summary>
        ///Edit existing delegate in the database table DelegateTable
        /// </summary>
        /// <param name="user">User with all required fields</param>
        /// <returns>
        /// returns ProcessorResult depending on the edit status
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> EditDelegateAsync(SolnoRia.ClientFramework.Service.User user)
        {
            return base.Channel.EditDelegateAsync(user);
        }
        
        public bool RemoveDelegates(System.Collections.ObjectModel.ObservableCollection<int> ids)
        {
            return base.Channel.RemoveDelegates(ids);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveDelegatesAsync(System.Collections.ObjectModel.ObservableCollection<int> ids)
        {
            return base.Channel.RemoveDelegatesAsync(ids);
        }

        /// <summary>
        ///Get delegates with the passed ids that are not in any meetings
        /// </summary>
        /// <param name="ids">User Ids</param>
        /// <returns>
        /// Observable collections of delegates
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<int> DelegatesNotInDBMeeting(System.Collections.ObjectModel.ObservableCollection<int> ids)
        {
            return base.Channel.DelegatesNotInDBMeeting(ids);
        }
        
        /// <summary>
        ///Get delegates with the passed ids that are not in any meetings
        /// </summary>
        /// <param name="ids">User Ids</param>
        /// <returns>
        /// Observable collections of delegates
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<int>> DelegatesNotInDBMeetingAsync(System.Collections.ObjectModel.ObservableCollection<int> ids)
        {
            return base.Channel.DelegatesNotInDBMeetingAsync(ids);
        }
        
        public bool AnyUserInActiveMeeting(System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.AnyUserInActiveMeeting(userIds);
        }
        
        public System.Threading.Tasks.Task<bool> AnyUserInActiveMeetingAsync(System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.AnyUserInActiveMeetingAsync(userIds);
        }
        
        public bool CanEditDelegates()
        {
            return base.Channel.CanEditDelegates();
        }
        
        public System.Threading.Tasks.Task<bool> CanEditDelegatesAsync()
        {
            return base.Channel.CanEditDelegatesAsync();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Group> GetAllGroups()
        {
            return base.Channel.GetAllGroups();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Group>> GetAllGroupsAsync()
        {
            return base.Channel.GetAllGroupsAsync();
        }
        
        /// <summary>
        ///Get group data along with DelegateTable data of all delegates included
        /// </summary>
        public SolnoRia.ClientFramework.Service.Group GetGroup(int id)
        {
            return base.Channel.GetGroup(id);
        }
        
        /// <summary>
        ///Get group data along with DelegateTable data of all delegates included
        /// </summary>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Group> GetGroupAsync(int id)
        {
            return base.Channel.GetGroupAsync(id);
        }
        
        /// <summary>
        ///Adds Group
        /// </summary>
        /// <param name="group">Information of group</param>
        /// <returns>
        /// returns Group data inserted to the database
        /// </returns>
        public SolnoRia.ClientFramework.Service.Group AddGroup(SolnoRia.ClientFramework.Service.Group group)
        {
            return base.Channel.AddGroup(group);
        }
        
        /// <summary>
        ///Adds Group
        /// </summary>
        /// <param name="group">Information of group</param>
        /// <returns>
        /// returns Group data inserted to the database
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Group> AddGroupAsync(SolnoRia.ClientFramework.Service.Group group)
        {
            return base.Channel.AddGroupAsync(group);
        }
        
        /// <summary>
        ///Edit existing group in the database
        /// </summary>
        /// <param name="group">Group with all required fields</param>
        /// <returns>
        /// returns bool depending on the edit status
        /// </returns>
        public bool EditGroup(SolnoRia.ClientFramework.Service.Group group)
        {
            return base.Channel.EditGroup(group);
        }
        
        /// <summary>
        ///Edit existing group in the database
        /// </summary>
        /// <param name="group">Group with all required fields</param>
        /// <returns>
        /// returns bool depending on the edit status
        /// </returns>
        public System.Threading.Tasks.Task<bool> EditGroupAsync(SolnoRia.ClientFramework.Service.Group group)
        {
            return base.Channel.EditGroupAsync(group);
        }
        
        public bool RemoveGroups(System.Collections.ObjectModel.ObservableCollection<int> ids)
        {
            return base.Channel.RemoveGroups(ids);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveGroupsAsync(System.Collections.ObjectModel.ObservableCollection<int> ids)
        {
            return base.Channel.RemoveGroupsAsync(ids);
        }
        
        public bool AnyGroupInActiveMeeting(System.Collections.ObjectModel.ObservableCollection<int> groupIds)
        {
            return base.Channel.AnyGroupInActiveMeeting(groupIds);
        }
        
        public System.Threading.Tasks.Task<bool> AnyGroupInActiveMeetingAsync(System.Collections.ObjectModel.ObservableCollection<int> groupIds)
        {
            return base.Channel.AnyGroupInActiveMeetingAsync(groupIds);
        }
        
        public SolnoRia.ClientFramework.Service.MeetingGroup GetMeetingGroup(int meetingId, int groupId)
        {
            return base.Channel.GetMeetingGroup(meetingId, groupId);
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.MeetingGroup> GetMeetingGroupAsync(int meetingId, int groupId)
        {
            return base.Channel.GetMeetingGroupAsync(meetingId, groupId);
        }
        
        /// <summary>
        ///Links Users to the Group
        /// </summary>
        /// <param name="users">List of users to be linked to the group</param>
        /// <param name="groupId"> Group to be linked with the users</param>
        /// <returns>
        /// returns bool depending on linking status
        /// </returns>
        public bool AddUsersToGroup(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> users, int groupId)
        {
            return base.Channel.AddUsersToGroup(users, groupId);
        }
        
        /// <summary>
        ///Links Users to the Group
        /// </summary>
        /// <param name="users">List of users to be linked to the group</param>
        /// <param name="groupId"> Group to be linked with the users</param>
        /// <returns>
        /// returns bool depending on linking status
        /// </returns>
        public System.Threading.Tasks.Task<bool> AddUsersToGroupAsync(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> users, int groupId)
        {
            return base.Channel.AddUsersToGroupAsync(users, groupId);
        }
        
        /// <summary>
        ///Removes Users from the Group
        /// </summary>
        /// <param name="users">List of users to be linked to the group</param>
        /// <param name="groupId"> Group to be linked with the users</param>
        /// <returns>
        /// returns bool depending on unlinking status
        /// </returns>
        public bool RemoveUsersFromGroup(System.Collections.ObjectModel.ObservableCollection<int> users, int groupId)
        {
            return base.Channel.RemoveUsersFromGroup(users, groupId);
        }
        
        /// <summary>
        ///Removes Users from the Group
        /// </summary>
        /// <param name="users">List of users to be linked to the group</param>
        /// <param name="groupId"> Group to be linked with the users</param>
        /// <returns>
        /// returns bool depending on unlinking status
        /// </returns>
        public System.Threading.Tasks.Task<bool> RemoveUsersFromGroupAsync(System.Collections.ObjectModel.ObservableCollection<int> users, int groupId)
        {
            return base.Channel.RemoveUsersFromGroupAsync(users, groupId);
        }
        
        /// <summary>
        ///Change the password for the delegate
        /// </summary>
        /// <param name="delegateId">Id of the delegate to set password</param>
        /// <param name="password"> New password</param>
        /// <returns>
        /// returns bool
        /// </returns>
        public bool ChangeDelegatePassword(int delegateId, string password)
        {
            return base.Channel.ChangeDelegatePassword(delegateId, password);
        }
        
        /// <summary>
        ///Change the password for the delegate
        /// </summary>
        /// <param name="delegateId">Id of the delegate to set password</param>
        /// <param name="password"> New password</param>
        /// <returns>
        /// returns bool
        /// </returns>
        public System.Threading.Tasks.Task<bool> ChangeDelegatePasswordAsync(int delegateId, string password)
        {
            return base.Channel.ChangeDelegatePasswordAsync(delegateId, password);
        }
        
        public bool UpdateMeetingTitle(int meetingId, string title)
        {
            return base.Channel.UpdateMeetingTitle(meetingId, title);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateMeetingTitleAsync(int meetingId, string title)
        {
            return base.Channel.UpdateMeetingTitleAsync(meetingId, title);
        }

        /// <summary>
        ///Add a collection of users(user Ids) to a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting that the user will be added.</param>
        /// <param name="userIds">Observable collection of user Ids to add in a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public SolnoRia.ProcessorResult AddUsersToMeeting(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.AddUsersToMeeting(meetingId, userIds);
        }
        
        /// <summary>
        ///Add a collection of users(user Ids) to a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting that the user will be added.</param>
        /// <param name="userIds">Observable collection of user Ids to add in a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> AddUsersToMeetingAsync(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.AddUsersToMeetingAsync(meetingId, userIds);
        }
        
        /// <summary>
        ///Add a collection of users(user Ids) to a webmeeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting that the user will be added.</param>
        /// <param name="userIds">Observable collection of user Ids to add in a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public SolnoRia.ProcessorResult AddUsersToWebMeeting(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.AddUsersToWebMeeting(meetingId, userIds);
        }
        
        /// <summary>
        ///Add a collection of users(user Ids) to a webmeeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting that the user will be added.</param>
        /// <param name="userIds">Observable collection of user Ids to add in a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> AddUsersToWebMeetingAsync(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.AddUsersToWebMeetingAsync(meetingId, userIds);
        }
        
        /// <summary>
        ///Remove a collection of MeetingUserMeetingGroup from a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting.</param>
        /// <param name="meetingUserMeetingGroupIds">Collection of key values of meeting user id and meeting group id.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public SolnoRia.ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            return base.Channel.RemoveMeetingUserFromMeetingGroup(meetingId, meetingUserMeetingGroupIds);
        }
        
        /// <summary>
        ///Remove a collection of MeetingUserMeetingGroup from a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting.</param>
        /// <param name="meetingUserMeetingGroupIds">Collection of key values of meeting user id and meeting group id.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> RemoveMeetingUserFromMeetingGroupAsync(int meetingId, System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            return base.Channel.RemoveMeetingUserFromMeetingGroupAsync(meetingId, meetingUserMeetingGroupIds);
        }
        
        /// <summary>
        ///Remove a collection of users(user Ids) from a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting that the user will be added.</param>
        /// <param name="userIds">Collection of user Id to remove in a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public SolnoRia.ProcessorResult RemoveUsersFromMeeting(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.RemoveUsersFromMeeting(meetingId, userIds);
        }
        
        /// <summary>
        ///Remove a collection of users(user Ids) from a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting that the user will be added.</param>
        /// <param name="userIds">Collection of user Id to remove in a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> RemoveUsersFromMeetingAsync(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> userIds)
        {
            return base.Channel.RemoveUsersFromMeetingAsync(meetingId, userIds);
        }
        
        /// <summary>
        ///Remove a collection of Groups from a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting.</param>
        /// <param name="groupIds">Collection of group Id to remove from a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public SolnoRia.ProcessorResult RemoveGroupsFromMeeting(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> groupIds)
        {
            return base.Channel.RemoveGroupsFromMeeting(meetingId, groupIds);
        }
        
        /// <summary>
        ///Remove a collection of Groups from a meeting.
        /// </summary>
        /// <param name="meetingId">Id of meeting.</param>
        /// <param name="groupIds">Collection of group Id to remove from a meeting.</param>
        /// <returns>ProcessorResult, containing whether the operation is valid</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> RemoveGroupsFromMeetingAsync(int meetingId, System.Collections.ObjectModel.ObservableCollection<int> groupIds)
        {
            return base.Channel.RemoveGroupsFromMeetingAsync(meetingId, groupIds);
        }
        
        /// <summary>
        ///Allocate delegateTable to specific seatTable
        /// </summary>
        /// <param name="meetingId">Id of the meeting which the delegates joins</param>
        /// <param name="delegateId">Id of the delegate which needs to be assigned</param>
        /// <param name="seatId">Id of the seat to which the delegate should be allocated</param>
        /// <returns>ProcessorResult containing ReturnValue and ErrorInformation</returns>
        /// <remarks>
        /// ProcessorResult.ReturnValue will be equal to "REMEETING" if the seat allocated contained another delegate that was removed from the meeting
        /// </remarks>
        public SolnoRia.ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatId)
        {
            return base.Channel.AllocateMeetingUserToSeat(meetingId, delegateId, seatId);
        }
        
        /// <summary>
        ///Allocate delegateTable to specific seatTable
        /// </summary>
        /// <param name="meetingId">Id of the meeting which the delegates joins</param>
        /// <param name="delegateId">Id of the delegate which needs to be assigned</param>
        /// <param name="seatId">Id of the seat to which the delegate should be allocated</param>
        /// <returns>ProcessorResult containing ReturnValue and ErrorInformation</returns>
        /// <remarks>
        /// ProcessorResult.ReturnValue will be equal to "REMEETING" if the seat allocated contained another delegate that was removed from the meeting
        /// </remarks>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> AllocateMeetingUserToSeatAsync(int meetingId, int delegateId, int seatId)
        {
            return base.Channel.AllocateMeetingUserToSeatAsync(meetingId, delegateId, seatId);
        }
        
        /// <summary>
        ///Remove delegate in seatTable to specific seatTable
        /// </summary>
        /// <param name="meetingId">Id of the meeting which the delegates joins</param>
        /// <param name="seatId">Id of the seat to which the delegate should be removed</param>
        /// <returns>ProcessorResult containing ReturnValue and ErrorInformation</returns>
        /// <remarks>
        /// ProcessorResult.ReturnValue will be equal to "REMEETING" if the seat allocated contained another delegate that was removed from the meeting
        /// </remarks>
        public SolnoRia.ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatId)
        {
            return base.Channel.RemoveMeetingUserFromSeat(meetingId, seatId);
        }
        
        /// <summary>
        ///Remove delegate in seatTable to specific seatTable
        /// </summary>
        /// <param name="meetingId">Id of the meeting which the delegates joins</param>
        /// <param name="seatId">Id of the seat to which the delegate should be removed</param>
        /// <returns>ProcessorResult containing ReturnValue and ErrorInformation</returns>
        /// <remarks>
        /// ProcessorResult.ReturnValue will be equal to "REMEETING" if the seat allocated contained another delegate that was removed from the meeting
        /// </remarks>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> RemoveMeetingUserFromSeatAsync(int meetingId, int seatId)
        {
            return base.Channel.RemoveMeetingUserFromSeatAsync(meetingId, seatId);
        }
        
        public void GoToPreviousAgendaItem(int agendaId)
        {
            base.Channel.GoToPreviousAgendaItem(agendaId);
        }
        
        public System.Threading.Tasks.Task GoToPreviousAgendaItemAsync(int agendaId)
        {
            return base.Channel.GoToPreviousAgendaItemAsync(agendaId);
        }
        
        public void GoToNextAgendaItem(int agendaId)
        {
            base.Channel.GoToNextAgendaItem(agendaId);
        }
        
        public System.Threading.Tasks.Task GoToNextAgendaItemAsync(int agendaId)
        {
            return base.Channel.GoToNextAgendaItemAsync(agendaId);
        }
        
        public void ActivateSelectedItem(int agendaItemId)
        {
            base.Channel.ActivateSelectedItem(agendaItemId);
        }
        
        public System.Threading.Tasks.Task ActivateSelectedItemAsync(int agendaItemId)
        {
            return base.Channel.ActivateSelectedItemAsync(agendaItemId);
        }
        
        /// <summary>
        ///Add new agenda item if the type is voting; activates the selected item to open the related voting popup for only operators
        /// </summary>
        /// <returns>
        /// added id
        /// </returns>
        public int SaveAddedAgendaItem(SolnoRia.ClientFramework.Service.AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            return base.Channel.SaveAddedAgendaItem(item, relatedItemId, isChild, OpenedMeetingId);
        }
        
        /// <summary>
        ///Add new agenda item if the type is voting; activates the selected item to open the related voting popup for only operators
        /// </summary>
        /// <returns>
        /// added id
        /// </returns>
        public System.Threading.Tasks.Task<int> SaveAddedAgendaItemAsync(SolnoRia.ClientFramework.Service.AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            return base.Channel.SaveAddedAgendaItemAsync(item, relatedItemId, isChild, OpenedMeetingId);
        }
        
        /// <summary>
        ///Update edited agenda item; activates the selected item to open the related voting popup for only operators
        /// </summary>
        public void UpdateAgendaItem(int itemId, SolnoRia.ClientFramework.Service.AgendaItem item)
        {
            base.Channel.UpdateAgendaItem(itemId, item);
        }
        
        /// <summary>
        ///Update edited agenda item; activates the selected item to open the related voting popup for only operators
        /// </summary>
        public System.Threading.Tasks.Task UpdateAgendaItemAsync(int itemId, SolnoRia.ClientFramework.Service.AgendaItem item)
        {
            return base.Channel.UpdateAgendaItemAsync(itemId, item);
        }
        
        /// <summary>
        ///Remove agenda item
        /// </summary>
        /// <returns>
        /// agendaitem, voting, group voting
        /// </returns>
        public void RemoveAgendaItem(int Id)
        {
            base.Channel.RemoveAgendaItem(Id);
        }
        
        /// <summary>
        ///Remove agenda item
        /// </summary>
        /// <returns>
        /// agendaitem, voting, group voting
        /// </returns>
        public System.Threading.Tasks.Task RemoveAgendaItemAsync(int Id)
        {
            return base.Channel.RemoveAgendaItemAsync(Id);
        }
        
        public void RemoveAllAgendaItems(int Id)
        {
            base.Channel.RemoveAllAgendaItems(Id);
        }
        
        public System.Threading.Tasks.Task RemoveAllAgendaItemsAsync(int Id)
        {
            return base.Channel.RemoveAllAgendaItemsAsync(Id);
        }
        
        /// <summary>
        ///Previous parent agenda item moved to children
        /// </summary>
        /// <returns>sent</returns>
        public bool LevelUpAgendaItem(int id)
        {
            return base.Channel.LevelUpAgendaItem(id);
        }
        
        /// <summary>
        ///Previous parent agenda item moved to children
        /// </summary>
        /// <returns>sent</returns>
        public System.Threading.Tasks.Task<bool> LevelUpAgendaItemAsync(int id)
        {
            return base.Channel.LevelUpAgendaItemAsync(id);
        }
        
        public bool LevelDownAgendaItem(int id)
        {
            return base.Channel.LevelDownAgendaItem(id);
        }
        
        public System.Threading.Tasks.Task<bool> LevelDownAgendaItemAsync(int id)
        {
            return base.Channel.LevelDownAgendaItemAsync(id);
        }
        
        /// <summary>
        ///Item is moved alternative action
        /// </summary>
        /// <returns>bool</returns>
        public bool MoveAgendaItemUp(int id)
        {
            return base.Channel.MoveAgendaItemUp(id);
        }
        
        /// <summary>
        ///Item is moved alternative action
        /// </summary>
        /// <returns>bool</returns>
        public System.Threading.Tasks.Task<bool> MoveAgendaItemUpAsync(int id)
        {
            return base.Channel.MoveAgendaItemUpAsync(id);
        }
        
        /// <summary>
        ///Item is moved alternative action
        /// </summary>
        /// <returns>bool</returns>
        public bool MoveAgendaItemDown(int id)
        {
            return base.Channel.MoveAgendaItemDown(id);
        }
        
        /// <summary>
        ///Item is moved alternative action
        /// </summary>
        /// <returns>bool</returns>
        public System.Threading.Tasks.Task<bool> MoveAgendaItemDownAsync(int id)
        {
            return base.Channel.MoveAgendaItemDownAsync(id);
        }

        /// <summary>
        ///Checks a specified model state: Revision etc
        /// </summary>
        /// <param name="modelName">model name</param>
        /// <returns>returns true if valid</returns>
        public bool CommonLicenseModelState(string modelName)
        {
            return base.Channel.CommonLicenseModelState(modelName);
        }
        
        /// <summary>
        ///Checks a specified model state: Revision etc
        /// </summary>
        /// <param name="modelName">model name</param>
        /// <returns>returns true if valid</returns>
        public System.Threading.Tasks.Task<bool> CommonLicenseModelStateAsync(string modelName)
        {
            return base.Channel.CommonLicenseModelStateAsync(modelName);
        }

        /// <summary>
        ///Checks a specified module validation
        /// </summary>
        /// <return>returns true if valid</return>
        /// <param name="moduelName">module name</param>
        public SolnoRia.ProcessorResult<LicenseModule> GetLicenseModule(string moduelName)
        {
            return base.Channel.GetLicenseModule(moduelName);
        }
        
        /// <summary>
        ///Checks a specified module validation
        /// </summary>
        /// <return>returns true if valid</return>
        /// <param name="moduelName">module name</param>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult<LicenseModule>> GetLicenseModuleAsync(string moduelName)
        {
            return base.Channel.GetLicenseModuleAsync(moduelName);
        }

        /// <summary>
        ///Get full license info
        /// </summary>
        /// <return>returns valid license, otherwise null</return>
        public LicenseInfo GetLicense()
        {
            return base.Channel.GetLicense();
        }
        
        /// <summary>
        ///Get full license info
        /// </summary>
        /// <return>returns valid license, otherwise null</return>
        public System.Threading.Tasks.Task<LicenseInfo> GetLicenseAsync()
        {
            return base.Channel.GetLicenseAsync();
        }

        public void StartVoting()
        {
            base.Channel.StartVoting();
        }
        
        public System.Threading.Tasks.Task StartVotingAsync()
        {
            return base.Channel.StartVotingAsync();
        }
        
        public void StopPresenceDetection()
        {
            base.Channel.StopPresenceDetection();
        }
        
        public System.Threading.Tasks.Task StopPresenceDetectionAsync()
        {
            return base.Channel.StopPresenceDetectionAsync();
        }
        
        public void PauseVoting()
        {
            base.Channel.PauseVoting();
        }
        
        public System.Threading.Tasks.Task PauseVotingAsync()
        {
            return base.Channel.PauseVotingAsync();
        }
        
        public void ResumeVoting()
        {
            base.Channel.ResumeVoting();
        }
        
        public System.Threading.Tasks.Task ResumeVotingAsync()
        {
            return base.Channel.ResumeVotingAsync();
        }
        
        public void StopVoting(bool isResultNeceessary)
        {
            base.Channel.StopVoting(isResultNeceessary);
        }
        
        public System.Threading.Tasks.Task StopVotingAsync(bool isResultNeceessary)
        {
            return base.Channel.StopVotingAsync(isResultNeceessary);
        }
        
        public void RestartVoting()
        {
            base.Channel.RestartVoting();
        }
        
        public System.Threading.Tasks.Task RestartVotingAsync()
        {
            return base.Channel.RestartVotingAsync();
        }
        
        public SolnoRia.ClientFramework.Service.VotingStatus GetVotingStatus()
        {
            return base.Channel.GetVotingStatus();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.VotingStatus> GetVotingStatusAsync()
        {
            return base.Channel.GetVotingStatusAsync();
        }

        /// <summary>
        ///Get personal delegate info and seat number who attended to this voting
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.UserInfo> GetVoteUsers()
        {
            return base.Channel.GetVoteUsers();
        }
        
        /// <summary>
        ///Get personal delegate info and seat number who attended to this voting
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.UserInfo>> GetVoteUsersAsync()
        {
            return base.Channel.GetVoteUsersAsync();
        }

        public void ClearVotingResult()
        {
            base.Channel.ClearVotingResult();
        }
        
        public System.Threading.Tasks.Task ClearVotingResultAsync()
        {
            return base.Channel.ClearVotingResultAsync();
        }
        
        public void GetVotingResultSummary(int agendaId)
        {
            base.Channel.GetVotingResultSummary(agendaId);
        }
        
        public System.Threading.Tasks.Task GetVotingResultSummaryAsync(int agendaId)
        {
            return base.Channel.GetVotingResultSummaryAsync(agendaId);
        }
        
        public void HoldOnVotingTimer()
        {
            base.Channel.HoldOnVotingTimer();
        }
        
        public System.Threading.Tasks.Task HoldOnVotingTimerAsync()
        {
            return base.Channel.HoldOnVotingTimerAsync();
        }
        
        public void ResumeVotingTimer()
        {
            base.Channel.ResumeVotingTimer();
        }
        
        public System.Threading.Tasks.Task ResumeVotingTimerAsync()
        {
            return base.Channel.ResumeVotingTimerAsync();
        }
        
        public void ResetVotingTimer()
        {
            base.Channel.ResetVotingTimer();
        }
        
        public System.Threading.Tasks.Task ResetVotingTimerAsync()
        {
            return base.Channel.ResetVotingTimerAsync();
        }
        
        public void ReponseOperatorChoice(int optionId)
        {
            base.Channel.ReponseOperatorChoice(optionId);
        }
        
        public System.Threading.Tasks.Task ReponseOperatorChoiceAsync(int optionId)
        {
            return base.Channel.ReponseOperatorChoiceAsync(optionId);
        }
        
        public void SetPresenceCount(int count)
        {
            base.Channel.SetPresenceCount(count);
        }
        
        public System.Threading.Tasks.Task SetPresenceCountAsync(int count)
        {
            return base.Channel.SetPresenceCountAsync(count);
        }
        
        public int GetPresenceCheckingCount()
        {
            return base.Channel.GetPresenceCheckingCount();
        }
        
        public System.Threading.Tasks.Task<int> GetPresenceCheckingCountAsync()
        {
            return base.Channel.GetPresenceCheckingCountAsync();
        }
        
        public string GetServerSetting(string settingName)
        {
            return base.Channel.GetServerSetting(settingName);
        }
        
        public System.Threading.Tasks.Task<string> GetServerSettingAsync(string settingName)
        {
            return base.Channel.GetServerSettingAsync(settingName);
        }

        /// <summary>
        ///Get list of Delegate and chosen number on UnicosClient
        /// </summary>
        public System.Collections.Generic.Dictionary<SolnoRia.ClientFramework.Service.UserInfo, System.Collections.ObjectModel.ObservableCollection<int>> GetVotingChoiceInfo()
        {
            return base.Channel.GetVotingChoiceInfo();
        }
        
        /// <summary>
        ///Get list of Delegate and chosen number on UnicosClient
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<SolnoRia.ClientFramework.Service.UserInfo, System.Collections.ObjectModel.ObservableCollection<int>>> GetVotingChoiceInfoAsync()
        {
            return base.Channel.GetVotingChoiceInfoAsync();
        }
        
        public void GetVotingResult()
        {
            base.Channel.GetVotingResult();
        }
        
        public System.Threading.Tasks.Task GetVotingResultAsync()
        {
            return base.Channel.GetVotingResultAsync();
        }
        
        public int GetMaxVotingButtonNumber()
        {
            return base.Channel.GetMaxVotingButtonNumber();
        }
        
        public System.Threading.Tasks.Task<int> GetMaxVotingButtonNumberAsync()
        {
            return base.Channel.GetMaxVotingButtonNumberAsync();
        }
        
        public SolnoRia.ClientFramework.Service.VotingAgendaItemResult GetResultSummary()
        {
            return base.Channel.GetResultSummary();
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.VotingAgendaItemResult> GetResultSummaryAsync()
        {
            return base.Channel.GetResultSummaryAsync();
        }
        
        public void RetrieveVotingResult()
        {
            base.Channel.RetrieveVotingResult();
        }
        
        public System.Threading.Tasks.Task RetrieveVotingResultAsync()
        {
            return base.Channel.RetrieveVotingResultAsync();
        }
        
        public void UnRetrieveVotingResult()
        {
            base.Channel.UnRetrieveVotingResult();
        }
        
        public System.Threading.Tasks.Task UnRetrieveVotingResultAsync()
        {
            return base.Channel.UnRetrieveVotingResultAsync();
        }
        
        /// <summary>
        ///Using voting template and badge request create badge information.
        ///If there is badge request and different badge information, delete existing information and create new one.
        ///If the badge information is not empty, sendt it to CU. 
        /// </summary>
        /// <param name="badgeReaderNumber">badgeReaderNumber</param>
        public void GenerateBadgeInformation(int badgeReaderNumber)
        {
            base.Channel.GenerateBadgeInformation(badgeReaderNumber);
        }
        
        /// <summary>
        ///Using voting template and badge request create badge information.
        ///If there is badge request and different badge information, delete existing information and create new one.
        ///If the badge information is not empty, sendt it to CU. 
        /// </summary>
        /// <param name="badgeReaderNumber">badgeReaderNumber</param>
        public System.Threading.Tasks.Task GenerateBadgeInformationAsync(int badgeReaderNumber)
        {
            return base.Channel.GenerateBadgeInformationAsync(badgeReaderNumber);
        }
        
        public void ChangeSinageBadgeIndication(bool indication)
        {
            base.Channel.ChangeSinageBadgeIndication(indication);
        }
        
        public System.Threading.Tasks.Task ChangeSinageBadgeIndicationAsync(bool indication)
        {
            return base.Channel.ChangeSinageBadgeIndicationAsync(indication);
        }

        /// <summary>
        ///Get all languages available currently on database
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Language> GetAllLanguages()
        {
            return base.Channel.GetAllLanguages();
        }
        
        /// <summary>
        ///Get all languages available currently on database
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Language>> GetAllLanguagesAsync()
        {
            return base.Channel.GetAllLanguagesAsync();
        }

        /// <summary>
        ///Start Update function
        /// </summary>
        /// <param name="relativePath">relative path</param>
        /// <param name="checkSum">check sum</param>
        public void StartUpdate(string relativePath, string checkSum)
        {
            base.Channel.StartUpdate(relativePath, checkSum);
        }
        
        /// <summary>
        ///Start Update function
        /// </summary>
        /// <param name="relativePath">relative path</param>
        /// <param name="checkSum">check sum</param>
        public System.Threading.Tasks.Task StartUpdateAsync(string relativePath, string checkSum)
        {
            return base.Channel.StartUpdateAsync(relativePath, checkSum);
        }

        /// <summary>
        ///Method: Function: Get all cocon services
        ///</summary>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>List (ConferenceService): List containing all defined CoConSerives</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.ConferenceService> GetAllCoConService()
        {
            return base.Channel.GetAllCoConService();
        }
        
        /// <summary>
        ///Method: Function: Get all cocon services
        ///</summary>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>List (ConferenceService): List containing all defined CoConSerives</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.ConferenceService>> GetAllCoConServiceAsync()
        {
            return base.Channel.GetAllCoConServiceAsync();
        }
        
        /// <summary>
        ///Method: Function: Get cocon services corresponding to a ID
        ///</summary>
        /// <param name="id">ConferenceService ID</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>ConferenceService: Selected conference service</returns>
        public SolnoRia.ClientFramework.Service.ConferenceService GetCoConService(int id)
        {
            return base.Channel.GetCoConService(id);
        }
        
        /// <summary>
        ///Method: Function: Get cocon services corresponding to a ID
        ///</summary>
        /// <param name="id">ConferenceService ID</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>ConferenceService: Selected conference service</returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.ConferenceService> GetCoConServiceAsync(int id)
        {
            return base.Channel.GetCoConServiceAsync(id);
        }
        
        /// <summary>
        ///Method: Function: Add a cocon services
        ///</summary>
        /// <param name="coConService">ConferenceService</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>Bool: Result of the operation</returns>
        public bool AddCoConService(SolnoRia.ClientFramework.Service.ConferenceService coConService)
        {
            return base.Channel.AddCoConService(coConService);
        }
        
        /// <summary>
        ///Method: Function: Add a cocon services
        ///</summary>
        /// <param name="coConService">ConferenceService</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>Bool: Result of the operation</returns>
        public System.Threading.Tasks.Task<bool> AddCoConServiceAsync(SolnoRia.ClientFramework.Service.ConferenceService coConService)
        {
            return base.Channel.AddCoConServiceAsync(coConService);
        }
        
        /// <summary>
        ///Method: Function: Edit a cocon services
        ///</summary>
        /// <param name="coConService">ConferenceService</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>Bool: Result of the operation</returns>
        public bool EditCoConService(SolnoRia.ClientFramework.Service.ConferenceService coConService)
        {
            return base.Channel.EditCoConService(coConService);
        }
        
        /// <summary>
        ///Method: Function: Edit a cocon services
        ///</summary>
        /// <param name="coConService">ConferenceService</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>Bool: Result of the operation</returns>
        public System.Threading.Tasks.Task<bool> EditCoConServiceAsync(SolnoRia.ClientFramework.Service.ConferenceService coConService)
        {
            return base.Channel.EditCoConServiceAsync(coConService);
        }
        
        /// <summary>
        ///Method: Function: Delete one or more cocon services by ID
        ///</summary>
        /// <param name="coConServiceIDs">Collection of ConferenceService IDs</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>Bool: Result of the operation</returns>
        public bool DeleteCoConServices(System.Collections.ObjectModel.ObservableCollection<int> coConServiceIDs)
        {
            return base.Channel.DeleteCoConServices(coConServiceIDs);
        }
        
        /// <summary>
        ///Method: Function: Delete one or more cocon services by ID
        ///</summary>
        /// <param name="coConServiceIDs">Collection of ConferenceService IDs</param>
        /// <remarks>Code Rev 1.9.1.0</remarks>
        /// <returns>Bool: Result of the operation</returns>
        public System.Threading.Tasks.Task<bool> DeleteCoConServicesAsync(System.Collections.ObjectModel.ObservableCollection<int> coConServiceIDs)
        {
            return base.Channel.DeleteCoConServicesAsync(coConServiceIDs);
        }
        
        /// <summary>
        ///Method: Function: Set cocon services for seats of a meeting
        ///</summary>
        /// <param name="unitId">Seat ID (or ChannelId)</param>
        /// <param name="coConServiceID">CoConService ID</param>
        /// <param name="serviceState">ServiceState of a CoConService (CoCoService = {Requested, Pending, NotAvailable, Available})</param>
        public void SetSeatService(int unitId, int coConServiceID, SolnoRia.ClientFramework.Service.CoConServiceState serviceState)
        {
            base.Channel.SetSeatService(unitId, coConServiceID, serviceState);
        }
        
        /// <summary>
        ///Method: Function: Set cocon services for seats of a meeting
        ///</summary>
        /// <param name="unitId">Seat ID (or ChannelId)</param>
        /// <param name="coConServiceID">CoConService ID</param>
        /// <param name="serviceState">ServiceState of a CoConService (CoCoService = {Requested, Pending, NotAvailable, Available})</param>
        public System.Threading.Tasks.Task SetSeatServiceAsync(int unitId, int coConServiceID, SolnoRia.ClientFramework.Service.CoConServiceState serviceState)
        {
            return base.Channel.SetSeatServiceAsync(unitId, coConServiceID, serviceState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Document> GetAllDocuments()
        {
            return base.Channel.GetAllDocuments();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Document>> GetAllDocumentsAsync()
        {
            return base.Channel.GetAllDocumentsAsync();
        }
        
        public int AddDocument(SolnoRia.ClientFramework.Service.Document document)
        {
            return base.Channel.AddDocument(document);
        }
        
        public System.Threading.Tasks.Task<int> AddDocumentAsync(SolnoRia.ClientFramework.Service.Document document)
        {
            return base.Channel.AddDocumentAsync(document);
        }
        
        public int AddDocuments(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Document> document)
        {
            return base.Channel.AddDocuments(document);
        }
        
        public System.Threading.Tasks.Task<int> AddDocumentsAsync(System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Document> document)
        {
            return base.Channel.AddDocumentsAsync(document);
        }
        
        public bool EditDocument(SolnoRia.ClientFramework.Service.Document document)
        {
            return base.Channel.EditDocument(document);
        }
        
        public System.Threading.Tasks.Task<bool> EditDocumentAsync(SolnoRia.ClientFramework.Service.Document document)
        {
            return base.Channel.EditDocumentAsync(document);
        }
        
        public bool DeleteDocuments(System.Collections.ObjectModel.ObservableCollection<int> documentIDs)
        {
            return base.Channel.DeleteDocuments(documentIDs);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDocumentsAsync(System.Collections.ObjectModel.ObservableCollection<int> documentIDs)
        {
            return base.Channel.DeleteDocumentsAsync(documentIDs);
        }
        
        public bool RemoveDocumentFromAgenda(System.Collections.ObjectModel.ObservableCollection<int> documentIDs, int agendaItemId)
        {
            return base.Channel.RemoveDocumentFromAgenda(documentIDs, agendaItemId);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveDocumentFromAgendaAsync(System.Collections.ObjectModel.ObservableCollection<int> documentIDs, int agendaItemId)
        {
            return base.Channel.RemoveDocumentFromAgendaAsync(documentIDs, agendaItemId);
        }
        
        public bool AddDocumentToAgenda(int documentId, int agendaItemId)
        {
            return base.Channel.AddDocumentToAgenda(documentId, agendaItemId);
        }
        
        public System.Threading.Tasks.Task<bool> AddDocumentToAgendaAsync(int documentId, int agendaItemId)
        {
            return base.Channel.AddDocumentToAgendaAsync(documentId, agendaItemId);
        }
        
        public SolnoRia.ClientFramework.Service.Document GetDocument(int id)
        {
            return base.Channel.GetDocument(id);
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Document> GetDocumentAsync(int id)
        {
            return base.Channel.GetDocumentAsync(id);
        }

        /// <summary>
        ///Shows requested screen on the room signage screen
        /// </summary>
        /// <param name="isLocked">locking signage screen in case of conference mode </param>
        /// <param name="isGoto">see “what is following on agenda”</param>
        /// <param name="isShow">show the selected tab or hide it </param>
        /// <param name="screen">screen to activate on the signage</param>
        /// <param name="options">contains slide change</param>
        public void SetScreen(bool isLocked, bool isGoto, bool isShow, SolnoRia.ClientFramework.Service.CoConScreen screen, SolnoRia.ScreenControlOptions options)
        {
            base.Channel.SetScreen(isLocked, isGoto, isShow, screen, options);
        }
        
        /// <summary>
        ///Shows requested screen on the room signage screen
        /// </summary>
        /// <param name="isLocked">locking signage screen in case of conference mode </param>
        /// <param name="isGoto">see “what is following on agenda”</param>
        /// <param name="isShow">show the selected tab or hide it </param>
        /// <param name="screen">screen to activate on the signage</param>
        /// <param name="options">contains slide change</param>
        public System.Threading.Tasks.Task SetScreenAsync(bool isLocked, bool isGoto, bool isShow, SolnoRia.ClientFramework.Service.CoConScreen screen, SolnoRia.ScreenControlOptions options)
        {
            return base.Channel.SetScreenAsync(isLocked, isGoto, isShow, screen, options);
        }
        
        /// <summary>
        ///Provides a button in SignageScreenView and the user agenda widget to launch a screen onto the large screen
        /// </summary>
        /// <param name="screen">screen to activate on the signage</param>
        /// <param name="isShow">show the selected tab or hide it</param>
        public void ShowHideScreen(SolnoRia.ClientFramework.Service.CoConScreen screen, bool isShow)
        {
            base.Channel.ShowHideScreen(screen, isShow);
        }
        
        /// <summary>
        ///Provides a button in SignageScreenView and the user agenda widget to launch a screen onto the large screen
        /// </summary>
        /// <param name="screen">screen to activate on the signage</param>
        /// <param name="isShow">show the selected tab or hide it</param>
        public System.Threading.Tasks.Task ShowHideScreenAsync(SolnoRia.ClientFramework.Service.CoConScreen screen, bool isShow)
        {
            return base.Channel.ShowHideScreenAsync(screen, isShow);
        }
        
        public bool RemoveScreenLock()
        {
            return base.Channel.RemoveScreenLock();
        }
        
        public System.Threading.Tasks.Task<bool> RemoveScreenLockAsync()
        {
            return base.Channel.RemoveScreenLockAsync();
        }

        /// <summary>
        ///Get the state of the room signage
        /// </summary>
        /// <param name="isAllScreenBlanked">output parameter isAllScreenBlanked</param>
        /// <returns>
        /// return Observable collections of ScreenControl (Screen, Protocol, UIElement)
        /// </returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SolnoRia.ClientFramework.Service.GetScreenParametersResponse SolnoRia.ClientFramework.Service.ICoCoSService.GetScreenParameters(SolnoRia.ClientFramework.Service.GetScreenParametersRequest request)
        {
            return base.Channel.GetScreenParameters(request);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ScreenControl> GetScreenParameters(out bool isAllScreenBlanked)
        {
            SolnoRia.ClientFramework.Service.GetScreenParametersRequest inValue = new SolnoRia.ClientFramework.Service.GetScreenParametersRequest();
            SolnoRia.ClientFramework.Service.GetScreenParametersResponse retVal = ((SolnoRia.ClientFramework.Service.ICoCoSService)(this)).GetScreenParameters(inValue);
            isAllScreenBlanked = retVal.isAllScreenBlanked;
            return retVal.GetScreenParametersResult;
        }
        
        /// <summary>
        ///Get the state of the room signage
        /// </summary>
        /// <param name="isAllScreenBlanked">output parameter isAllScreenBlanked</param>
        /// <returns>
        /// return Observable collections of ScreenControl (Screen, Protocol, UIElement)
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.GetScreenParametersResponse> GetScreenParametersAsync(SolnoRia.ClientFramework.Service.GetScreenParametersRequest request)
        {
            return base.Channel.GetScreenParametersAsync(request);
        }
        
        /// <summary>
        ///Returns the current date and time from the server machine
        /// </summary>
        /// <returns>
        /// Returns current date time.
        /// </returns>
        public System.DateTime SyncDateTimeFromServer()
        {
            return base.Channel.SyncDateTimeFromServer();
        }
        
        /// <summary>
        ///Returns the current date and time from the server machine
        /// </summary>
        /// <returns>
        /// Returns current date time.
        /// </returns>
        public System.Threading.Tasks.Task<System.DateTime> SyncDateTimeFromServerAsync()
        {
            return base.Channel.SyncDateTimeFromServerAsync();
        }
        
        /// <summary>
        ///Get Meeting List for the list picker.
        /// </summary>
        /// <param name="roomId">Id of the room in which meetings should be retrieved</param>
        /// <param name="fromDate">Meeting is to be retrieved starting from this date</param>
        /// <param name="tillDate">Meeting is to be retrieved till this date</param>
        /// <returns>
        /// Observable collections of Meeting
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Meeting> GetMeetingPickList(int roomId, SolnoRia.ClientFramework.Service.MeetingFilter filter, System.DateTime fromDate, System.DateTime tillDate)
        {
            return base.Channel.GetMeetingPickList(roomId, filter, fromDate, tillDate);
        }
        
        /// <summary>
        ///Get Meeting List for the list picker.
        /// </summary>
        /// <param name="roomId">Id of the room in which meetings should be retrieved</param>
        /// <param name="fromDate">Meeting is to be retrieved starting from this date</param>
        /// <param name="tillDate">Meeting is to be retrieved till this date</param>
        /// <returns>
        /// Observable collections of Meeting
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Meeting>> GetMeetingPickListAsync(int roomId, SolnoRia.ClientFramework.Service.MeetingFilter filter, System.DateTime fromDate, System.DateTime tillDate)
        {
            return base.Channel.GetMeetingPickListAsync(roomId, filter, fromDate, tillDate);
        }

        /// <summary>
        ///Get Meeting from the meeting database
        /// </summary>
        /// <param name="meetingId">Id of meeting to be retrieved.</param>
        /// <param name="options">Options to determine what needs to be obtained from database</param>
        /// <returns>
        /// Returns meeting object related to requested meeting Id.
        /// </returns>
        /// <remarks>
        /// If meeting Id is not found, return an empty meeting object
        /// </remarks>
        public SolnoRia.ClientFramework.Service.Meeting GetMeeting(int meetingId, SolnoRia.ClientFramework.Service.MeetingOptions options)
        {
            return base.Channel.GetMeeting(meetingId, options);
        }
        
        /// <summary>
        ///Get Meeting from the meeting database
        /// </summary>
        /// <param name="meetingId">Id of meeting to be retrieved.</param>
        /// <param name="options">Options to determine what needs to be obtained from database</param>
        /// <returns>
        /// Returns meeting object related to requested meeting Id.
        /// </returns>
        /// <remarks>
        /// If meeting Id is not found, return an empty meeting object
        /// </remarks>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Meeting> GetMeetingAsync(int meetingId, SolnoRia.ClientFramework.Service.MeetingOptions options)
        {
            return base.Channel.GetMeetingAsync(meetingId, options);
        }
        
        /// <summary>
        ///Get the current active meeting from CoconService
        /// </summary>
        /// <param name="id">Id of meeting to be retrieved</param>
        /// <returns>
        /// Returns meeting object where its Status is equal to UMeetingState::WAITING.
        /// </returns>
        public SolnoRia.ClientFramework.Service.Meeting GetMeetingFromCoconService(int id)
        {
            return base.Channel.GetMeetingFromCoconService(id);
        }
        
        /// <summary>
        ///Get the current active meeting from CoconService
        /// </summary>
        /// <param name="id">Id of meeting to be retrieved</param>
        /// <returns>
        /// Returns meeting object where its Status is equal to UMeetingState::WAITING.
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Meeting> GetMeetingFromCoconServiceAsync(int id)
        {
            return base.Channel.GetMeetingFromCoconServiceAsync(id);
        }
        
        /// <summary>
        ///Get the voting details
        /// </summary>
        /// <param name="votingAgendaItemId">Id of voting agendaitem</param>
        /// <returns>
        /// Returns collection of VotingDetails related to requested ID.
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingDetail> GetVotingDetails(int votingAgendaItemId)
        {
            return base.Channel.GetVotingDetails(votingAgendaItemId);
        }
        
        /// <summary>
        ///Get the voting details
        /// </summary>
        /// <param name="votingAgendaItemId">Id of voting agendaitem</param>
        /// <returns>
        /// Returns collection of VotingDetails related to requested ID.
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingDetail>> GetVotingDetailsAsync(int votingAgendaItemId)
        {
            return base.Channel.GetVotingDetailsAsync(votingAgendaItemId);
        }

        /// <summary>
        ///Get current active Agenda
        /// </summary>
        /// <returns>
        /// Returns agenda object where the query is done taking conditions of current meeting
        /// </returns>
        public SolnoRia.ClientFramework.Service.Agenda GetCurrentAgenda()
        {
            return base.Channel.GetCurrentAgenda();
        }
        
        /// <summary>
        ///Get current active Agenda
        /// </summary>
        /// <returns>
        /// Returns agenda object where the query is done taking conditions of current meeting
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Agenda> GetCurrentAgendaAsync()
        {
            return base.Channel.GetCurrentAgendaAsync();
        }
        
        /// <summary>
        ///Retrieves AgendaItem with specified Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// AgendaItem related to id
        /// </returns>
        public SolnoRia.ClientFramework.Service.AgendaItem GetAgendaItemById(int id)
        {
            return base.Channel.GetAgendaItemById(id);
        }
        
        /// <summary>
        ///Retrieves AgendaItem with specified Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// AgendaItem related to id
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.AgendaItem> GetAgendaItemByIdAsync(int id)
        {
            return base.Channel.GetAgendaItemByIdAsync(id);
        }

        /// <summary>
        ///Get Meeting from the meeting database
        /// </summary>
        /// <param name="templateId">Id of the meeting which forms a template</param>
        /// <param name="meeting">Meeting object whose data will constitute the new meeting</param>
        /// <returns>
        /// Returns ProcessorResult containing ErrorInformation and ReturnValue (-1 is returned for failure)
        /// </returns>
        /// <remarks>
        /// When meeting Id is set to 0, that mean a new meeting needs to be inserted into the database. In this case, ProcessorResult.ReturnValue will contain the generated Id for this newly inserted meeting
        /// </remarks>
        public SolnoRia.ProcessorResult LoadTemplateMeeting(int templateId, SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            return base.Channel.LoadTemplateMeeting(templateId, meeting);
        }
        
        /// <summary>
        ///Get Meeting from the meeting database
        /// </summary>
        /// <param name="templateId">Id of the meeting which forms a template</param>
        /// <param name="meeting">Meeting object whose data will constitute the new meeting</param>
        /// <returns>
        /// Returns ProcessorResult containing ErrorInformation and ReturnValue (-1 is returned for failure)
        /// </returns>
        /// <remarks>
        /// When meeting Id is set to 0, that mean a new meeting needs to be inserted into the database. In this case, ProcessorResult.ReturnValue will contain the generated Id for this newly inserted meeting
        /// </remarks>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> LoadTemplateMeetingAsync(int templateId, SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            return base.Channel.LoadTemplateMeetingAsync(templateId, meeting);
        }

        /// <summary>
        ///Save meeting into meeting database
        /// </summary>
        /// <param name="meeting">Meeting object with whom to update the database</param>
        /// <returns>
        /// Returns ProcessorResult containing ErrorInformation and ReturnValue (-1 is returned for failure)
        /// </returns>
        /// <remarks>
        /// When meeting Id is set to 0, that mean a new meeting needs to be inserted into the database. In this case, ProcessorResult.ReturnValue will contain the generated Id for this newly inserted meeting
        /// </remarks>
        public SolnoRia.ProcessorResult SaveMeeting(SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            return base.Channel.SaveMeeting(meeting);
        }
        
        /// <summary>
        ///Save meeting into meeting database
        /// </summary>
        /// <param name="meeting">Meeting object with whom to update the database</param>
        /// <returns>
        /// Returns ProcessorResult containing ErrorInformation and ReturnValue (-1 is returned for failure)
        /// </returns>
        /// <remarks>
        /// When meeting Id is set to 0, that mean a new meeting needs to be inserted into the database. In this case, ProcessorResult.ReturnValue will contain the generated Id for this newly inserted meeting
        /// </remarks>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SaveMeetingAsync(SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            return base.Channel.SaveMeetingAsync(meeting);
        }
        
        /// <summary>
        ///Load meeting from xmlfile
        /// </summary>
        /// <param name="xmlName">Name of the file to be parsed</param>
        /// <returns>
        /// Returns ProcessorResult containing ErrorInformation and ReturnValue (-1 is returned for failure)
        /// </returns>
        public SolnoRia.ProcessorResult SaveMeetingViaXml(string xmlName, string type)
        {
            return base.Channel.SaveMeetingViaXml(xmlName, type);
        }
        
        /// <summary>
        ///Load meeting from xmlfile
        /// </summary>
        /// <param name="xmlName">Name of the file to be parsed</param>
        /// <returns>
        /// Returns ProcessorResult containing ErrorInformation and ReturnValue (-1 is returned for failure)
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SaveMeetingViaXmlAsync(string xmlName, string type)
        {
            return base.Channel.SaveMeetingViaXmlAsync(xmlName, type);
        }
        
        /// <summary>
        ///Add new OptionalField to the DB
        /// </summary>
        /// <param name="optional">OptionalField</param>
        /// <returns>
        /// returns bool depending on add status
        /// </returns>
        public bool AddOptionalField(SolnoRia.ClientFramework.Service.OptionalField optional)
        {
            return base.Channel.AddOptionalField(optional);
        }
        
        /// <summary>
        ///Add new OptionalField to the DB
        /// </summary>
        /// <param name="optional">OptionalField</param>
        /// <returns>
        /// returns bool depending on add status
        /// </returns>
        public System.Threading.Tasks.Task<bool> AddOptionalFieldAsync(SolnoRia.ClientFramework.Service.OptionalField optional)
        {
            return base.Channel.AddOptionalFieldAsync(optional);
        }
        
        /// <summary>
        ///Edit existing OptionalField in the DB
        /// </summary>
        /// <param name="optional">OptionalField</param>
        /// <returns>
        /// returns bool depending on edit status
        /// </returns>
        public bool EditOptionField(SolnoRia.ClientFramework.Service.OptionalField optional)
        {
            return base.Channel.EditOptionField(optional);
        }
        
        /// <summary>
        ///Edit existing OptionalField in the DB
        /// </summary>
        /// <param name="optional">OptionalField</param>
        /// <returns>
        /// returns bool depending on edit status
        /// </returns>
        public System.Threading.Tasks.Task<bool> EditOptionFieldAsync(SolnoRia.ClientFramework.Service.OptionalField optional)
        {
            return base.Channel.EditOptionFieldAsync(optional);
        }
        
        /// <summary>
        ///Remove OptionalField to User details for users
        /// </summary>
        /// <param name="optional">OptionalField</param>
        /// <returns>
        /// returns bool depending on delete status
        /// </returns>
        public bool RemoveOptionField(SolnoRia.ClientFramework.Service.OptionalField optional)
        {
            return base.Channel.RemoveOptionField(optional);
        }
        
        /// <summary>
        ///Remove OptionalField to User details for users
        /// </summary>
        /// <param name="optional">OptionalField</param>
        /// <returns>
        /// returns bool depending on delete status
        /// </returns>
        public System.Threading.Tasks.Task<bool> RemoveOptionFieldAsync(SolnoRia.ClientFramework.Service.OptionalField optional)
        {
            return base.Channel.RemoveOptionFieldAsync(optional);
        }
        
        /// <summary>
        ///Remove All OptionalFields to User details for users in DB
        /// </summary>
        /// <returns>
        /// returns bool
        /// </returns>
        public bool ClearAllOptionFields()
        {
            return base.Channel.ClearAllOptionFields();
        }
        
        /// <summary>
        ///Remove All OptionalFields to User details for users in DB
        /// </summary>
        /// <returns>
        /// returns bool
        /// </returns>
        public System.Threading.Tasks.Task<bool> ClearAllOptionFieldsAsync()
        {
            return base.Channel.ClearAllOptionFieldsAsync();
        }

        /// <summary>
        ///Get all OptionalFields to User details for users 
        /// </summary>
        /// <returns>
        /// Observable collections of Optional Field
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.OptionalField> GetOptionalFields()
        {
            return base.Channel.GetOptionalFields();
        }
        
        /// <summary>
        ///Get all OptionalFields to User details for users 
        /// </summary>
        /// <returns>
        /// Observable collections of Optional Field
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.OptionalField>> GetOptionalFieldsAsync()
        {
            return base.Channel.GetOptionalFieldsAsync();
        }

        /// <summary>
        ///UpdateVoteMaster. Used to switch between voting and request mode
        /// </summary>
        /// <param name="isused">variable indicating if voting should be activated or not</param>
        /// <param name="votemaster">vote master to add</param>
        /// <param name="id">delegateId associated with vote master</param>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public SolnoRia.ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id)
        {
            return base.Channel.UpdateVoteMaster(isused, votemaster, id);
        }
        
        /// <summary>
        ///UpdateVoteMaster. Used to switch between voting and request mode
        /// </summary>
        /// <param name="isused">variable indicating if voting should be activated or not</param>
        /// <param name="votemaster">vote master to add</param>
        /// <param name="id">delegateId associated with vote master</param>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> UpdateVoteMasterAsync(bool isused, string votemaster, int id)
        {
            return base.Channel.UpdateVoteMasterAsync(isused, votemaster, id);
        }
        
        /// <summary>
        ///Switch Request mode on and off
        /// </summary>
        /// <param name="used">Flag to enable or disable</param>
        /// <param name="reqMaster">Add a feature path needed in the requestMaster class</param>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public SolnoRia.ProcessorResult UpdateRequestMaster(bool used, string reqMaster)
        {
            return base.Channel.UpdateRequestMaster(used, reqMaster);
        }
        
        /// <summary>
        ///Switch Request mode on and off
        /// </summary>
        /// <param name="used">Flag to enable or disable</param>
        /// <param name="reqMaster">Add a feature path needed in the requestMaster class</param>
        /// <returns>
        /// Processor result containing Errordetail and Returnvalue
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> UpdateRequestMasterAsync(bool used, string reqMaster)
        {
            return base.Channel.UpdateRequestMasterAsync(used, reqMaster);
        }
        
        /// <summary>
        ///Get all the requestMaster
        /// </summary>
        public void GetRequestMaster()
        {
            base.Channel.GetRequestMaster();
        }
        
        /// <summary>
        ///Get all the requestMaster
        /// </summary>
        public System.Threading.Tasks.Task GetRequestMasterAsync()
        {
            return base.Channel.GetRequestMasterAsync();
        }
        
        /// <summary>
        ///Get the current status of the request session mode
        /// </summary>
        /// <returns>
        /// Returns true if the request session mode is enabled
        /// </returns>
        public bool IsRequestSessionModeEnable()
        {
            return base.Channel.IsRequestSessionModeEnable();
        }
        
        /// <summary>
        ///Get the current status of the request session mode
        /// </summary>
        /// <returns>
        /// Returns true if the request session mode is enabled
        /// </returns>
        public System.Threading.Tasks.Task<bool> IsRequestSessionModeEnableAsync()
        {
            return base.Channel.IsRequestSessionModeEnableAsync();
        }
        
        /// <summary>
        ///Set the screen setting of the requested screen
        /// </summary>
        /// <param name="screen">type of screen to be configured(e.g Voting, Agenda etc)</param>
        /// <param name="isShow">Boolean indicating whether display the screen</param>
        public void SetScreenSetting(SolnoRia.ClientFramework.Service.CoConScreen screen, bool isShow)
        {
            base.Channel.SetScreenSetting(screen, isShow);
        }
        
        /// <summary>
        ///Set the screen setting of the requested screen
        /// </summary>
        /// <param name="screen">type of screen to be configured(e.g Voting, Agenda etc)</param>
        /// <param name="isShow">Boolean indicating whether display the screen</param>
        public System.Threading.Tasks.Task SetScreenSettingAsync(SolnoRia.ClientFramework.Service.CoConScreen screen, bool isShow)
        {
            return base.Channel.SetScreenSettingAsync(screen, isShow);
        }
        
        /// <summary>
        ///The method is called when settings and/or meeting is changed.
        /// </summary>
        /// <returns>
        /// Observable collections of ScreenControl
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ScreenControl> GetScreenCasheSetting()
        {
            return base.Channel.GetScreenCasheSetting();
        }
        
        /// <summary>
        ///The method is called when settings and/or meeting is changed.
        /// </summary>
        /// <returns>
        /// Observable collections of ScreenControl
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ScreenControl>> GetScreenCasheSettingAsync()
        {
            return base.Channel.GetScreenCasheSettingAsync();
        }
        
        /// <summary>
        ///Get the current status of the requestScreen
        /// </summary>
        /// <param name="screen">type of screen to be retrieved</param>
        /// <returns>
        /// Returns the setting of the screen
        /// </returns>
        public string GetScreenSetting(SolnoRia.ClientFramework.Service.CoConScreen screen)
        {
            return base.Channel.GetScreenSetting(screen);
        }
        
        /// <summary>
        ///Get the current status of the requestScreen
        /// </summary>
        /// <param name="screen">type of screen to be retrieved</param>
        /// <returns>
        /// Returns the setting of the screen
        /// </returns>
        public System.Threading.Tasks.Task<string> GetScreenSettingAsync(SolnoRia.ClientFramework.Service.CoConScreen screen)
        {
            return base.Channel.GetScreenSettingAsync(screen);
        }
        
        /// <summary>
        ///Get the current status of the request
        /// </summary>
        /// <returns>
        /// Returns true if the request is Visible
        /// </returns>
        public bool IsRequestSessionModeSettingEnable()
        {
            return base.Channel.IsRequestSessionModeSettingEnable();
        }
        
        /// <summary>
        ///Get the current status of the request
        /// </summary>
        /// <returns>
        /// Returns true if the request is Visible
        /// </returns>
        public System.Threading.Tasks.Task<bool> IsRequestSessionModeSettingEnableAsync()
        {
            return base.Channel.IsRequestSessionModeSettingEnableAsync();
        }

        /// <summary>
        ///Delete the requested meeting
        /// </summary>
        /// <param name="meetingId">where Id is equalto requested meetingId.</param>
        /// <returns>return processorResult indicating the success or failure</returns>
        public SolnoRia.ProcessorResult DeleteMeeting(int meetingId)
        {
            return base.Channel.DeleteMeeting(meetingId);
        }
        
        /// <summary>
        ///Delete the requested meeting
        /// </summary>
        /// <param name="meetingId">where Id is equalto requested meetingId.</param>
        /// <returns>return processorResult indicating the success or failure</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> DeleteMeetingAsync(int meetingId)
        {
            return base.Channel.DeleteMeetingAsync(meetingId);
        }
        
        /// <summary>
        ///Delete the requested meeting
        /// </summary>
        /// <param name="meetingIds">where Ids is equalto requested meetingIds.</param>
        /// <returns>return processorResult indicating the success or failure</returns>
        public SolnoRia.ProcessorResult DeleteMeetings(System.Collections.ObjectModel.ObservableCollection<int> meetingIds)
        {
            return base.Channel.DeleteMeetings(meetingIds);
        }
        
        /// <summary>
        ///Delete the requested meeting
        /// </summary>
        /// <param name="meetingIds">where Ids is equalto requested meetingIds.</param>
        /// <returns>return processorResult indicating the success or failure</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> DeleteMeetingsAsync(System.Collections.ObjectModel.ObservableCollection<int> meetingIds)
        {
            return base.Channel.DeleteMeetingsAsync(meetingIds);
        }
        
        /// <summary>
        ///Set a boolean value to identify whether this meeting is automatically start on the unicos client startup.
        /// </summary>
        /// <param name="meetingId">Id of meeting</param>
        /// <param name="enable">indicates whether the meeting auto start</param>
        /// <returns>return processorResult indicating the success or failure</returns>
        public SolnoRia.ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable)
        {
            return base.Channel.SetTemplateMeetingAsAutostart(meetingId, enable);
        }
        
        /// <summary>
        ///Set a boolean value to identify whether this meeting is automatically start on the unicos client startup.
        /// </summary>
        /// <param name="meetingId">Id of meeting</param>
        /// <param name="enable">indicates whether the meeting auto start</param>
        /// <returns>return processorResult indicating the success or failure</returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SetTemplateMeetingAsAutostartAsync(int meetingId, bool enable)
        {
            return base.Channel.SetTemplateMeetingAsAutostartAsync(meetingId, enable);
        }

        /// <summary>
        ///Get synoptic information from delegate unit synoptic information database
        /// </summary>
        /// <param name="roomId">Id of the room where the synoptic information is need</param>
        /// <param name="synopticId">Seat Id, or (-1) which means the layout synoptic setup in room is going to be retrieved </param>
        /// <param name="options">Options to default or actual synoptic (1)</param>
        /// <returns>
        /// Returns RoomSynoptic(DB_RoomSynoptic) 
        /// Returns ProcessorResult(CDB_ProcessorResult) 
        /// </returns>
        public SolnoRia.ClientFramework.Service.RoomSynoptic GetSynoptic(int roomId, int synopticId, SolnoRia.ClientFramework.Service.SynopticOptions options)
        {
            return base.Channel.GetSynoptic(roomId, synopticId, options);
        }
        
        /// <summary>
        ///Get synoptic information from delegate unit synoptic information database
        /// </summary>
        /// <param name="roomId">Id of the room where the synoptic information is need</param>
        /// <param name="synopticId">Seat Id, or (-1) which means the layout synoptic setup in room is going to be retrieved </param>
        /// <param name="options">Options to default or actual synoptic (1)</param>
        /// <returns>
        /// Returns RoomSynoptic(DB_RoomSynoptic) 
        /// Returns ProcessorResult(CDB_ProcessorResult) 
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.RoomSynoptic> GetSynopticAsync(int roomId, int synopticId, SolnoRia.ClientFramework.Service.SynopticOptions options)
        {
            return base.Channel.GetSynopticAsync(roomId, synopticId, options);
        }
        
        /// <summary>
        ///Get all synoptic information for all assigned delegate unit 
        /// </summary>
        /// <param name="roomId">Id of the room where the synoptic information is need</param>
        /// <returns>
        /// Observable collections of RoomSynoptic
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.RoomSynoptic> GetAllSynoptics(int roomId)
        {
            return base.Channel.GetAllSynoptics(roomId);
        }
        
        /// <summary>
        ///Get all synoptic information for all assigned delegate unit 
        /// </summary>
        /// <param name="roomId">Id of the room where the synoptic information is need</param>
        /// <returns>
        /// Observable collections of RoomSynoptic
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.RoomSynoptic>> GetAllSynopticsAsync(int roomId)
        {
            return base.Channel.GetAllSynopticsAsync(roomId);
        }
        
        /// <summary>
        ///Method: Function: Get data as stream byte with a identification string value
        ///</summary>
        /// <param name="id">Id value in database</param>
        /// <remarks>Code Rev 2.8.1.0</remarks>
        /// <returns>Byte array: Regarded as stream byte object</returns>
        public byte[] GetDataFromDatabase(string id)
        {
            return base.Channel.GetDataFromDatabase(id);
        }
        
        /// <summary>
        ///Method: Function: Get data as stream byte with a identification string value
        ///</summary>
        /// <param name="id">Id value in database</param>
        /// <remarks>Code Rev 2.8.1.0</remarks>
        /// <returns>Byte array: Regarded as stream byte object</returns>
        public System.Threading.Tasks.Task<byte[]> GetDataFromDatabaseAsync(string id)
        {
            return base.Channel.GetDataFromDatabaseAsync(id);
        }

        /// <summary>
        ///Get all room in the DB
        /// </summary>
        /// <returns>
        /// returns list of all rooms
        /// </returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Room> GetAllRooms()
        {
            return base.Channel.GetAllRooms();
        }
        
        /// <summary>
        ///Get all room in the DB
        /// </summary>
        /// <returns>
        /// returns list of all rooms
        /// </returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Room>> GetAllRoomsAsync()
        {
            return base.Channel.GetAllRoomsAsync();
        }
        
        /// <summary>
        ///Get specific room in the DB
        /// </summary>
        /// <param name="roomId">Id value of the room </param>
        /// <returns>
        /// returns room related to the id
        /// </returns>
        public SolnoRia.ClientFramework.Service.Room GetRoom(int roomId)
        {
            return base.Channel.GetRoom(roomId);
        }
        
        /// <summary>
        ///Get specific room in the DB
        /// </summary>
        /// <param name="roomId">Id value of the room </param>
        /// <returns>
        /// returns room related to the id
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.Room> GetRoomAsync(int roomId)
        {
            return base.Channel.GetRoomAsync(roomId);
        }
        
        public SolnoRia.ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap)
        {
            return base.Channel.SetDefaultNameplate(nameplateBitmap);
        }
        
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SetDefaultNameplateAsync(byte[] nameplateBitmap)
        {
            return base.Channel.SetDefaultNameplateAsync(nameplateBitmap);
        }

        /// <summary>
        ///Method: Function: Update synoptic from delegate unit synoptic information database
        ///</summary>
        /// <returns>
        /// Returns ProcessorResult(CDB_ProcessorResult)
        /// </returns>
        public SolnoRia.ProcessorResult ResetUnitAssignment(int roomSynopticId)
        {
            return base.Channel.ResetUnitAssignment(roomSynopticId);
        }
        
        /// <summary>
        ///Method: Function: Update synoptic from delegate unit synoptic information database
        ///</summary>
        /// <returns>
        /// Returns ProcessorResult(CDB_ProcessorResult)
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> ResetUnitAssignmentAsync(int roomSynopticId)
        {
            return base.Channel.ResetUnitAssignmentAsync(roomSynopticId);
        }

        /// <summary>
        ///Method: Function: Set current volume level
        ///</summary>
        /// <param name="volume">Integer volume value</param>
        /// <returns>
        /// Returns ProcessorResult(CDB_ProcessorResult)
        /// </returns>
        public SolnoRia.ProcessorResult SetCurrentVolume(int volume)
        {
            return base.Channel.SetCurrentVolume(volume);
        }
        
        /// <summary>
        ///Method: Function: Set current volume level
        ///</summary>
        /// <param name="volume">Integer volume value</param>
        /// <returns>
        /// Returns ProcessorResult(CDB_ProcessorResult)
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SetCurrentVolumeAsync(int volume)
        {
            return base.Channel.SetCurrentVolumeAsync(volume);
        }
        
        /// <summary>
        ///Method: Function: Get the current volume setting
        ///</summary>
        public SolnoRia.ProcessorResult<int> GetCurrentVolume()
        {
            return base.Channel.GetCurrentVolume();
        }
        
        /// <summary>
        ///Method: Function: Get the current volume setting
        ///</summary>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult<int>> GetCurrentVolumeAsync()
        {
            return base.Channel.GetCurrentVolumeAsync();
        }
        
        /// <summary>
        ///Method: Function: Get the default volume setting
        ///</summary>
        public SolnoRia.ProcessorResult<int> GetDefaultVolume()
        {
            return base.Channel.GetDefaultVolume();
        }
        
        /// <summary>
        ///Method: Function: Get the default volume setting
        ///</summary>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult<int>> GetDefaultVolumeAsync()
        {
            return base.Channel.GetDefaultVolumeAsync();
        }
        
        /// <summary>
        ///Method: Function: Get all languages
        ///</summary>
        /// <returns>Observable Collection: Collection of Languages</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Language> GetLanguages()
        {
            return base.Channel.GetLanguages();
        }
        
        /// <summary>
        ///Method: Function: Get all languages
        ///</summary>
        /// <returns>Observable Collection: Collection of Languages</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Language>> GetLanguagesAsync()
        {
            return base.Channel.GetLanguagesAsync();
        }
        
        /// <summary>
        ///Method: Function: Get dabase server, catalog, data source, user name and password
        ///</summary>
        /// <returns>DatabaseInfo: Database connection information</returns>
        /// <remarks>Code Rev 2.7.2.0</remarks>
        public SolnoRia.DataAccess.DatabaseInfo GetDatabaseInfo()
        {
            return base.Channel.GetDatabaseInfo();
        }
        
        /// <summary>
        ///Method: Function: Get dabase server, catalog, data source, user name and password
        ///</summary>
        /// <returns>DatabaseInfo: Database connection information</returns>
        /// <remarks>Code Rev 2.7.2.0</remarks>
        public System.Threading.Tasks.Task<SolnoRia.DataAccess.DatabaseInfo> GetDatabaseInfoAsync()
        {
            return base.Channel.GetDatabaseInfoAsync();
        }

        /// <summary>
        ///Method: Function: Set the meeting state of a conference(0 = Mgt_Ready, 1 = Mgt_Start, 2 = Mgt_Finish, 3 = Mgt_Archived)
        ///</summary>
        /// <returns>ProcessorResult:Result of the operation</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public SolnoRia.ProcessorResult SetMeetingState(int meetingId, SolnoRia.ClientFramework.Service.MeetingStatus state)
        {
            return base.Channel.SetMeetingState(meetingId, state);
        }
        
        /// <summary>
        ///Method: Function: Set the meeting state of a conference(0 = Mgt_Ready, 1 = Mgt_Start, 2 = Mgt_Finish, 3 = Mgt_Archived)
        ///</summary>
        /// <returns>ProcessorResult:Result of the operation</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SetMeetingStateAsync(int meetingId, SolnoRia.ClientFramework.Service.MeetingStatus state)
        {
            return base.Channel.SetMeetingStateAsync(meetingId, state);
        }
        
        /// <summary>
        ///Method: Function: send signal that contains Active Meeting data to the CU.
        ///</summary>
        /// <returns>ProcessorResult:Result of the operation</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public SolnoRia.ProcessorResult SendActiveMeetingInfoToCu()
        {
            return base.Channel.SendActiveMeetingInfoToCu();
        }

        public string GetCurrentMeetingId() => base.Channel.GetCurrentMeetingId();
        
        /// <summary>
        ///Method: Function: send signal that contains Active Meeting data to the CU.
        ///</summary>
        /// <returns>ProcessorResult:Result of the operation</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task<SolnoRia.ProcessorResult> SendActiveMeetingInfoToCuAsync()
        {
            return base.Channel.SendActiveMeetingInfoToCuAsync();
        }
        
        /// <summary>
        ///1) Get the state of the conference(0 = CMgt_Ready, 1 = CMgt_Prepare, 2 = CMgt_Start, 3 = CMgt_Finish, 4 = CMgt_Archived) 
        ///, If an active meeting exist, the active meeting
        ///</summary>
        /// <returns>
        /// ProcessorResult containing Errordetail and Returnvalue (conferenceState) 
        /// </returns>
        /// <remarks>
        /// Revision: 1.12.48
        ///</remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SolnoRia.ClientFramework.Service.GetConferenceStateResponse SolnoRia.ClientFramework.Service.ICoCoSService.GetConferenceState(SolnoRia.ClientFramework.Service.GetConferenceStateRequest request)
        {
            return base.Channel.GetConferenceState(request);
        }
        
        public SolnoRia.ConferenceStatus GetConferenceState(out SolnoRia.ClientFramework.Service.Meeting meeting)
        {
            SolnoRia.ClientFramework.Service.GetConferenceStateRequest inValue = new SolnoRia.ClientFramework.Service.GetConferenceStateRequest();
            SolnoRia.ClientFramework.Service.GetConferenceStateResponse retVal = ((SolnoRia.ClientFramework.Service.ICoCoSService)(this)).GetConferenceState(inValue);
            meeting = retVal.meeting;
            return retVal.GetConferenceStateResult;
        }
        
        /// <summary>
        ///1) Get the state of the conference(0 = CMgt_Ready, 1 = CMgt_Prepare, 2 = CMgt_Start, 3 = CMgt_Finish, 4 = CMgt_Archived) 
        ///, If an active meeting exist, the active meeting
        ///</summary>
        /// <returns>
        /// ProcessorResult containing Errordetail and Returnvalue (conferenceState) 
        /// </returns>
        /// <remarks>
        /// Revision: 1.12.48
        ///</remarks>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.GetConferenceStateResponse> GetConferenceStateAsync(SolnoRia.ClientFramework.Service.GetConferenceStateRequest request)
        {
            return base.Channel.GetConferenceStateAsync(request);
        }

        /// <summary>
        ///Method: Function: check if the cpu is simulate mode
        ///</summary>
        /// <returns>bool:Result of the operation</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public bool CheckIfCpuSimulation()
        {
            return base.Channel.CheckIfCpuSimulation();
        }
        
        /// <summary>
        ///Method: Function: check if the cpu is simulate mode
        ///</summary>
        /// <returns>bool:Result of the operation</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task<bool> CheckIfCpuSimulationAsync()
        {
            return base.Channel.CheckIfCpuSimulationAsync();
        }
        
        public bool SaveVotingTemplate(SolnoRia.ClientFramework.Service.VotingTemplate item)
        {
            return base.Channel.SaveVotingTemplate(item);
        }
        
        public System.Threading.Tasks.Task<bool> SaveVotingTemplateAsync(SolnoRia.ClientFramework.Service.VotingTemplate item)
        {
            return base.Channel.SaveVotingTemplateAsync(item);
        }
        
        public string GetVoteTitle()
        {
            return base.Channel.GetVoteTitle();
        }
        
        public System.Threading.Tasks.Task<string> GetVoteTitleAsync()
        {
            return base.Channel.GetVoteTitleAsync();
        }
        
        public void SetVoteTitle(string newtitle)
        {
            base.Channel.SetVoteTitle(newtitle);
        }
        
        public System.Threading.Tasks.Task SetVoteTitleAsync(string newtitle)
        {
            return base.Channel.SetVoteTitleAsync(newtitle);
        }
        
        public bool DeleteVotingTemplate(int templateId)
        {
            return base.Channel.DeleteVotingTemplate(templateId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteVotingTemplateAsync(int templateId)
        {
            return base.Channel.DeleteVotingTemplateAsync(templateId);
        }
        
        public bool DeleteAllVotingTemplates()
        {
            return base.Channel.DeleteAllVotingTemplates();
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAllVotingTemplatesAsync()
        {
            return base.Channel.DeleteAllVotingTemplatesAsync();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingTemplate> GetVotingAgendaTemplates()
        {
            return base.Channel.GetVotingAgendaTemplates();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.VotingTemplate>> GetVotingAgendaTemplatesAsync()
        {
            return base.Channel.GetVotingAgendaTemplatesAsync();
        }

        /// <summary>
        ///Delegate unit microphone priority 
        /// </summary>
        /// <param name="seatId">WIth whom to configure</param>
        /// <param name="priority">priority level to configure. CHAIR (priority), CHAIR, VICECHAIR etc</param>
        public void ChangeSeatMicrophonePriority(System.Guid seatId, SolnoRia.ClientFramework.Service.MicrophonePriorityLevel priority)
        {
            base.Channel.ChangeSeatMicrophonePriority(seatId, priority);
        }
        
        /// <summary>
        ///Delegate unit microphone priority 
        /// </summary>
        /// <param name="seatId">WIth whom to configure</param>
        /// <param name="priority">priority level to configure. CHAIR (priority), CHAIR, VICECHAIR etc</param>
        public System.Threading.Tasks.Task ChangeSeatMicrophonePriorityAsync(System.Guid seatId, SolnoRia.ClientFramework.Service.MicrophonePriorityLevel priority)
        {
            return base.Channel.ChangeSeatMicrophonePriorityAsync(seatId, priority);
        }
        
        public void ClearMicrophoneList(SolnoRia.ClientFramework.Service.MicrophoneListType type, SolnoRia.ClientFramework.Service.MicrophonePriorityLevel upperLevelToClear)
        {
            base.Channel.ClearMicrophoneList(type, upperLevelToClear);
        }
        
        public System.Threading.Tasks.Task ClearMicrophoneListAsync(SolnoRia.ClientFramework.Service.MicrophoneListType type, SolnoRia.ClientFramework.Service.MicrophonePriorityLevel upperLevelToClear)
        {
            return base.Channel.ClearMicrophoneListAsync(type, upperLevelToClear);
        }
        
        public void SetMicrophoneGlobalSettings(SolnoRia.MicrophoneGlobalSettings settings)
        {
            base.Channel.SetMicrophoneGlobalSettings(settings);
        }
        
        public System.Threading.Tasks.Task SetMicrophoneGlobalSettingsAsync(SolnoRia.MicrophoneGlobalSettings settings)
        {
            return base.Channel.SetMicrophoneGlobalSettingsAsync(settings);
        }
        
        public void FinishHungVoting()
        {
            base.Channel.FinishHungVoting();
        }
        
        public System.Threading.Tasks.Task FinishHungVotingAsync()
        {
            return base.Channel.FinishHungVotingAsync();
        }

        /// <summary>
        ///Retrieve SystemRouter Plugin initial Parameters, e.g. IP, Port, PortNumberOut, Enabled
        /// </summary>
        public SolnoRia.ClientFramework.Service.SystemRouterPluginParameters GetSystemRouterPluginParameters()
        {
            return base.Channel.GetSystemRouterPluginParameters();
        }
        
        /// <summary>
        ///Retrieve SystemRouter Plugin initial Parameters, e.g. IP, Port, PortNumberOut, Enabled
        /// </summary>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.SystemRouterPluginParameters> GetSystemRouterPluginParametersAsync()
        {
            return base.Channel.GetSystemRouterPluginParametersAsync();
        }
        
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Plugin> GetSystemRouterPlugins()
        {
            return base.Channel.GetSystemRouterPlugins();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Plugin>> GetSystemRouterPluginsAsync()
        {
            return base.Channel.GetSystemRouterPluginsAsync();
        }
        
        public void ConnectSystemRouterPlugin(bool connect)
        {
            base.Channel.ConnectSystemRouterPlugin(connect);
        }
        
        public System.Threading.Tasks.Task ConnectSystemRouterPluginAsync(bool connect)
        {
            return base.Channel.ConnectSystemRouterPluginAsync(connect);
        }
        
        /// <summary>
        ///Retrieve database connection information including server, catalog, username, password and encoding style
        /// </summary>
        /// <returns>
        /// DatabaseSettings for the current configurations
        /// </returns>
        public SolnoRia.ClientFramework.Service.DatabaseSettings GetDatabaseSettings()
        {
            return base.Channel.GetDatabaseSettings();
        }
        
        /// <summary>
        ///Retrieve database connection information including server, catalog, username, password and encoding style
        /// </summary>
        /// <returns>
        /// DatabaseSettings for the current configurations
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.DatabaseSettings> GetDatabaseSettingsAsync()
        {
            return base.Channel.GetDatabaseSettingsAsync();
        }
        
        /// <summary>
        ///Configure database connection information including server, catalog, username, password and encoding style
        /// </summary>
        /// <param name="settings">DatabaseSettings to use</param>
        public void SetDatabaseSettings(SolnoRia.ClientFramework.Service.DatabaseSettings settings)
        {
            base.Channel.SetDatabaseSettings(settings);
        }
        
        /// <summary>
        ///Configure database connection information including server, catalog, username, password and encoding style
        /// </summary>
        /// <param name="settings">DatabaseSettings to use</param>
        public System.Threading.Tasks.Task SetDatabaseSettingsAsync(SolnoRia.ClientFramework.Service.DatabaseSettings settings)
        {
            return base.Channel.SetDatabaseSettingsAsync(settings);
        }
        
        /// <summary>
        ///Retrieves connection states of bluetooth door and system router
        /// </summary>
        /// <returns>
        /// ConnectionStates
        /// </returns>
        public SolnoRia.ClientFramework.Service.ConnectionStates GetConnectionStates()
        {
            return base.Channel.GetConnectionStates();
        }
        
        /// <summary>
        ///Retrieves connection states of bluetooth door and system router
        /// </summary>
        /// <returns>
        /// ConnectionStates
        /// </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.ConnectionStates> GetConnectionStatesAsync()
        {
            return base.Channel.GetConnectionStatesAsync();
        }
        
        /// <summary>
        ///Set meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new MeetingSpeechTimeSettings</param>
        public void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings)
        {
            base.Channel.UpdateMeetingSpeechTimer(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new MeetingSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateMeetingSpeechTimerAsync(int meetingId, MeetingSpeechTimeSettings speechTimeSettings)
        {
            return base.Channel.UpdateMeetingSpeechTimerAsync(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set agenda meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new AgendaItemSpeechTimeSettings</param>
        public void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, SolnoRia.ClientFramework.Service.AgendaItemSpeechTimeSettings speechTimeSettings)
        {
            base.Channel.UpdateAgendaItemSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set agenda meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new AgendaItemSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateAgendaItemSpeechTimerOfMeetingAsync(int meetingId, SolnoRia.ClientFramework.Service.AgendaItemSpeechTimeSettings speechTimeSettings)
        {
            return base.Channel.UpdateAgendaItemSpeechTimerOfMeetingAsync(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set group meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new GroupSpeechTimeSettings</param>
        public void UpdateGroupSpeechTimerOfMeeting(int meetingId, SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings speechTimeSettings)
        {
            base.Channel.UpdateGroupSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set group meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new GroupSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateGroupSpeechTimerOfMeetingAsync(int meetingId, SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings speechTimeSettings)
        {
            return base.Channel.UpdateGroupSpeechTimerOfMeetingAsync(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set user meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new IndividualSpeechTimeSettings</param>
        public void UpdateIndividualSpeechTimerOfMeeting(int meetingId, SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings speechTimeSettings)
        {
            base.Channel.UpdateIndividualSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set user meeting time settings
        /// </summary>
        /// <param name="meetingId">Id of a meeting</param>
        /// <param name="speechTimeSettings">new IndividualSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateIndividualSpeechTimerOfMeetingAsync(int meetingId, SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings speechTimeSettings)
        {
            return base.Channel.UpdateIndividualSpeechTimerOfMeetingAsync(meetingId, speechTimeSettings);
        }
        
        /// <summary>
        ///Set speech time settings for some delegates in a meeting
        /// </summary>
        /// <param name="meetingUserIds">Id of the Meeting users</param>
        /// <param name="speechTimeSettings">new IndividualSpeechTimeSettings</param>
        public void UpdateSpecificDelegateSpeechTime(System.Collections.ObjectModel.ObservableCollection<int> meetingUserIds, SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings speechTimeSettings)
        {
            base.Channel.UpdateSpecificDelegateSpeechTime(meetingUserIds, speechTimeSettings);
        }
        
        /// <summary>
        ///Set speech time settings for some delegates in a meeting
        /// </summary>
        /// <param name="meetingUserIds">Id of the Meeting users</param>
        /// <param name="speechTimeSettings">new IndividualSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateSpecificDelegateSpeechTimeAsync(System.Collections.ObjectModel.ObservableCollection<int> meetingUserIds, SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings speechTimeSettings)
        {
            return base.Channel.UpdateSpecificDelegateSpeechTimeAsync(meetingUserIds, speechTimeSettings);
        }
        
        /// <summary>
        ///Set speech time settings for some meeting groups
        /// </summary>
        /// <param name="mGroupIds">Id of the meeting group</param>
        /// <param name="settings">new GroupSpeechTimeSettings</param>
        public void UpdateSpecificMeetingGroupSpeechTime(System.Collections.ObjectModel.ObservableCollection<int> mGroupIds, SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings settings)
        {
            base.Channel.UpdateSpecificMeetingGroupSpeechTime(mGroupIds, settings);
        }
        
        /// <summary>
        ///Set speech time settings for some meeting groups
        /// </summary>
        /// <param name="mGroupIds">Id of the meeting group</param>
        /// <param name="settings">new GroupSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateSpecificMeetingGroupSpeechTimeAsync(System.Collections.ObjectModel.ObservableCollection<int> mGroupIds, SolnoRia.ClientFramework.Service.GroupSpeechTimeSettings settings)
        {
            return base.Channel.UpdateSpecificMeetingGroupSpeechTimeAsync(mGroupIds, settings);
        }
        
        public void UpdateAgendaItemTimer(int agendaItemId, int settingId, SolnoRia.ClientFramework.Service.SpeechTimeSettings settings)
        {
            base.Channel.UpdateAgendaItemTimer(agendaItemId, settingId, settings);
        }
        
        public System.Threading.Tasks.Task UpdateAgendaItemTimerAsync(int agendaItemId, int settingId, SolnoRia.ClientFramework.Service.SpeechTimeSettings settings)
        {
            return base.Channel.UpdateAgendaItemTimerAsync(agendaItemId, settingId, settings);
        }
        
        /// <summary>
        ///Timer Pause and/or Resume
        /// </summary>
        /// <param name="speechTimeType">SpeechTimeType(Group = Meeting or AgendaItem)</param>
        /// <param name="id">string value(Meeting Id or AgendaItem Id)</param>
        /// <param name="pause">If false then Resume</param>
        public void SpeechTimePauseResume(SolnoRia.ClientFramework.Service.SpeechTimeType speechTimeType, string id, bool pause)
        {
            base.Channel.SpeechTimePauseResume(speechTimeType, id, pause);
        }
        
        /// <summary>
        ///Timer Pause and/or Resume
        /// </summary>
        /// <param name="speechTimeType">SpeechTimeType(Group = Meeting or AgendaItem)</param>
        /// <param name="id">string value(Meeting Id or AgendaItem Id)</param>
        /// <param name="pause">If false then Resume</param>
        public System.Threading.Tasks.Task SpeechTimePauseResumeAsync(SolnoRia.ClientFramework.Service.SpeechTimeType speechTimeType, string id, bool pause)
        {
            return base.Channel.SpeechTimePauseResumeAsync(speechTimeType, id, pause);
        }
        
        /// <summary>
        ///Set of speech time left on any timer type
        /// </summary>
        /// <param name="speechTimeType">SpeechTimeType</param>
        /// <param name="id">Id of speech time</param>
        /// <param name="timeLeft">TimeSpan new time for timer</param>
        public void SpeechTimeSetSpeechTimeLeft(SolnoRia.ClientFramework.Service.SpeechTimeType speechTimeType, string id, System.TimeSpan timeLeft)
        {
            base.Channel.SpeechTimeSetSpeechTimeLeft(speechTimeType, id, timeLeft);
        }
        
        /// <summary>
        ///Set of speech time left on any timer type
        /// </summary>
        /// <param name="speechTimeType">SpeechTimeType</param>
        /// <param name="id">Id of speech time</param>
        /// <param name="timeLeft">TimeSpan new time for timer</param>
        public System.Threading.Tasks.Task SpeechTimeSetSpeechTimeLeftAsync(SolnoRia.ClientFramework.Service.SpeechTimeType speechTimeType, string id, System.TimeSpan timeLeft)
        {
            return base.Channel.SpeechTimeSetSpeechTimeLeftAsync(speechTimeType, id, timeLeft);
        }
        
        /// <summary>
        ///Restart timer of a speech time type 
        /// </summary>
        /// <param name="speechTimeType">SpeechTimeType</param>
        /// <param name="id">Id of speech time</param>
        public void SpeechTimeRestart(SolnoRia.ClientFramework.Service.SpeechTimeType speechTimeType, string id)
        {
            base.Channel.SpeechTimeRestart(speechTimeType, id);
        }
        
        /// <summary>
        ///Restart timer of a speech time type 
        /// </summary>
        /// <param name="speechTimeType">SpeechTimeType</param>
        /// <param name="id">Id of speech time</param>
        public System.Threading.Tasks.Task SpeechTimeRestartAsync(SolnoRia.ClientFramework.Service.SpeechTimeType speechTimeType, string id)
        {
            return base.Channel.SpeechTimeRestartAsync(speechTimeType, id);
        }
        
        /// <summary>
        ///Enable or Disable  timer of a dictionaty containg speech time types 
        /// </summary>
        /// <param name="speechTimeTypeAndIdDic">SpeechTimeType, Id of speech time</param>
        /// <param name="enable">bool if true enable else disable</param>
        public void SpeechTimeEnableDisable(System.Collections.Generic.Dictionary<SolnoRia.ClientFramework.Service.SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable)
        {
            base.Channel.SpeechTimeEnableDisable(speechTimeTypeAndIdDic, enable);
        }
        
        /// <summary>
        ///Enable or Disable  timer of a dictionaty containg speech time types 
        /// </summary>
        /// <param name="speechTimeTypeAndIdDic">SpeechTimeType, Id of speech time</param>
        /// <param name="enable">bool if true enable else disable</param>
        public System.Threading.Tasks.Task SpeechTimeEnableDisableAsync(System.Collections.Generic.Dictionary<SolnoRia.ClientFramework.Service.SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable)
        {
            return base.Channel.SpeechTimeEnableDisableAsync(speechTimeTypeAndIdDic, enable);
        }

        /// <summary>
        ///Set seat time settings
        /// </summary>
        /// <param name="seatIds">List of seat Ids</param>
        /// <param name="speechtimesettings">new SeatSpeechTimeSettings</param>
        public void UpdateSeatSpeechTimeSettings(System.Collections.ObjectModel.ObservableCollection<System.Guid> seatIds, SolnoRia.ClientFramework.Service.SeatSpeechTimeSettings speechtimesettings)
        {
            base.Channel.UpdateSeatSpeechTimeSettings(seatIds, speechtimesettings);
        }
        
        /// <summary>
        ///Set seat time settings
        /// </summary>
        /// <param name="seatIds">List of seat Ids</param>
        /// <param name="speechtimesettings">new SeatSpeechTimeSettings</param>
        public System.Threading.Tasks.Task UpdateSeatSpeechTimeSettingsAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> seatIds, SolnoRia.ClientFramework.Service.SeatSpeechTimeSettings speechtimesettings)
        {
            return base.Channel.UpdateSeatSpeechTimeSettingsAsync(seatIds, speechtimesettings);
        }
        
        /// <summary>
        ///Get fault logs
        /// </summary>
        /// <returns>Observable Collection of fault logs</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Fault> GetAllFaults()
        {
            return base.Channel.GetAllFaults();
        }
        
        /// <summary>
        ///Get fault logs
        /// </summary>
        /// <returns>Observable Collection of fault logs</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Fault>> GetAllFaultsAsync()
        {
            return base.Channel.GetAllFaultsAsync();
        }

        /// <summary>
        ///Method: Function: Check if all signage screens are blanked
        ///</summary>
        /// <returns>bool: true for all screens blanked, otherwise false</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public bool AreAllSignageScreensBlanked()
        {
            return base.Channel.AreAllSignageScreensBlanked();
        }
        
        /// <summary>
        ///Method: Function: Check if all signage screens are blanked
        ///</summary>
        /// <returns>bool: true for all screens blanked, otherwise false</returns>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task<bool> AreAllSignageScreensBlankedAsync()
        {
            return base.Channel.AreAllSignageScreensBlankedAsync();
        }
        
        /// <summary>
        ///Method: Function: Decrease the font size of signage agenda
        ///</summary>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public void DecreaseSignageAgendaFontSize()
        {
            base.Channel.DecreaseSignageAgendaFontSize();
        }
        
        /// <summary>
        ///Method: Function: Decrease the font size of signage agenda
        ///</summary>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task DecreaseSignageAgendaFontSizeAsync()
        {
            return base.Channel.DecreaseSignageAgendaFontSizeAsync();
        }
        
        /// <summary>
        ///Method: Function: increase the font size of signage agenda
        ///</summary>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public void IncreaseSignageAgendaFontSize()
        {
            base.Channel.IncreaseSignageAgendaFontSize();
        }
        
        /// <summary>
        ///Method: Function: increase the font size of signage agenda
        ///</summary>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task IncreaseSignageAgendaFontSizeAsync()
        {
            return base.Channel.IncreaseSignageAgendaFontSizeAsync();
        }
        
        /// <summary>
        ///Method: Function: Reset Signage Agenda Font Size
        ///</summary>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public void ResetSignageAgendaFontSize()
        {
            base.Channel.ResetSignageAgendaFontSize();
        }
        
        /// <summary>
        ///Method: Function: Reset Signage Agenda Font Size
        ///</summary>
        /// <remarks>Code Rev 2.6.8.9</remarks>
        public System.Threading.Tasks.Task ResetSignageAgendaFontSizeAsync()
        {
            return base.Channel.ResetSignageAgendaFontSizeAsync();
        }
        
        /// <summary>
        ///Method: Function: Clear the quorum message
        /// </summary>
        /// <remarks>Code Rev 3.0.0.8</remarks>
        public void ClearQuorumMessage()
        {
            base.Channel.ClearQuorumMessage();
        }
        
        /// <summary>
        ///Method: Function: Clear the quorum message
        /// </summary>
        /// <remarks>Code Rev 3.0.0.8</remarks>
        public System.Threading.Tasks.Task ClearQuorumMessageAsync()
        {
            return base.Channel.ClearQuorumMessageAsync();
        }
        
        /// <summary>
        ///Show agenda on CU signage
        /// </summary>
        /// <param name="appMode">appMode has to be the string value of the enum UMeetingAppMode</param>
        public void ShowAgendaType(string appMode)
        {
            base.Channel.ShowAgendaType(appMode);
        }
        
        /// <summary>
        ///Show agenda on CU signage
        /// </summary>
        /// <param name="appMode">appMode has to be the string value of the enum UMeetingAppMode</param>
        public System.Threading.Tasks.Task ShowAgendaTypeAsync(string appMode)
        {
            return base.Channel.ShowAgendaTypeAsync(appMode);
        }
        
        /// <summary>
        ///Hide agenda on CU signage
        /// </summary>
        /// <param name="appMode">appMode has to be the string value of the enum UMeetingAppMode</param>
        public void HideAgendaType(string appMode)
        {
            base.Channel.HideAgendaType(appMode);
        }
        
        /// <summary>
        ///Hide agenda on CU signage
        /// </summary>
        /// <param name="appMode">appMode has to be the string value of the enum UMeetingAppMode</param>
        public System.Threading.Tasks.Task HideAgendaTypeAsync(string appMode)
        {
            return base.Channel.HideAgendaTypeAsync(appMode);
        }

        /// <summary>
        ///Get all delegates available currently on database with attached fields
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> GetAllDelegates()
        {
            return base.Channel.GetAllDelegates();
        }
        
        /// <summary>
        ///Get all delegates available currently on database with attached fields
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User>> GetAllDelegatesAsync()
        {
            return base.Channel.GetAllDelegatesAsync();
        }
        
        /// <summary>
        ///Get short delegate data
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> GetAllShortDelegates()
        {
            return base.Channel.GetAllShortDelegates();
        }
        
        /// <summary>
        ///Get short delegate data
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User>> GetAllShortDelegatesAsync()
        {
            return base.Channel.GetAllShortDelegatesAsync();
        }
        
        /// <summary>
        ///Get delegate with attached fields for the specified id available currently on database
        /// </summary>
        /// <returns>Delegate with attached fields</returns>
        public SolnoRia.ClientFramework.Service.User GetDelegateDetail(int id)
        {
            return base.Channel.GetDelegateDetail(id);
        }
        
        /// <summary>
        ///Get delegate with attached fields for the specified id available currently on database
        /// </summary>
        /// <returns>Delegate with attached fields</returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.User> GetDelegateDetailAsync(int id)
        {
            return base.Channel.GetDelegateDetailAsync(id);
        }
        
        /// <summary>
        ///Get delegate for the specified id available currently on database
        /// </summary>
        /// <returns>Delegate </returns>
        public SolnoRia.ClientFramework.Service.User GetShortDelegateDetail(int id)
        {
            return base.Channel.GetShortDelegateDetail(id);
        }
        
        /// <summary>
        ///Get delegate for the specified id available currently on database
        /// </summary>
        /// <returns>Delegate </returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.User> GetShortDelegateDetailAsync(int id)
        {
            return base.Channel.GetShortDelegateDetailAsync(id);
        }
        
        /// <summary>
        ///Get Delegates available in the database ignoring enabled until property
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> GetAllDelegatesIgnoreActiveUntil()
        {
            return base.Channel.GetAllDelegatesIgnoreActiveUntil();
        }
        
        /// <summary>
        ///Get Delegates available in the database ignoring enabled until property
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User>> GetAllDelegatesIgnoreActiveUntilAsync()
        {
            return base.Channel.GetAllDelegatesIgnoreActiveUntilAsync();
        }
        
        /// <summary>
        ///Get unassigned delegates which doesnt belong to a group
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> GetUnassignedDelegates(int groupId)
        {
            return base.Channel.GetUnassignedDelegates(groupId);
        }
        
        /// <summary>
        ///Get unassigned delegates which doesnt belong to a group
        /// </summary>
        /// <returns>Observable Collection of delegates</returns>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User>> GetUnassignedDelegatesAsync(int groupId)
        {
            return base.Channel.GetUnassignedDelegatesAsync(groupId);
        }
        
        /// <summary>
        ///Get delegate with attached fields for the specified id available currently on database, call during LOGON process
        /// </summary>
        /// <returns>Delegate with attached fields</returns>
        public SolnoRia.ClientFramework.Service.BinaryData GetDelegatePicture(int delegateId)
        {
            return base.Channel.GetDelegatePicture(delegateId);
        }
        
        /// <summary>
        ///Get delegate with attached fields for the specified id available currently on database, call during LOGON process
        /// </summary>
        /// <returns>Delegate with attached fields</returns>
        public System.Threading.Tasks.Task<SolnoRia.ClientFramework.Service.BinaryData> GetDelegatePictureAsync(int delegateId)
        {
            return base.Channel.GetDelegatePictureAsync(delegateId);
        }
    }
}
