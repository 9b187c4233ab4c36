/*
 * Keeps the advanced speech timer templates of the active room in step with delegate and group
 * changes. The constructor subscribes the instance to the shared event aggregator. Copy events
 * move per-delegate or per-group timer settings from the old id to the new id. Delete events
 * remove the settings of the deleted ids. Each handler opens its own unit of work, visits every
 * template of the active room, applies its change and commits once at the end. Any exception is
 * logged and not rethrown.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Caliburn.Micro;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Rooms;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.DelegateEvents;
using NLog;

namespace SolnoRia.Processor.Rooms
{
    /// <summary>
    /// handles advanced timer configuration persistence
    /// </summary>
    public class AdvancedTimerConfigurationManagement :
        IHandle<DelegateCopied>,
        IHandle<GroupCopied>,
        IHandle<DelegatesDeleted>,
        IHandle<GroupsDeleted>
    {
        /// <summary>
        /// Read on every event to find the room that is active at that moment, so the templates
        /// visited follow the room in use when the event arrives.
        /// </summary>
        private readonly DataDealer _dealer;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        
        public AdvancedTimerConfigurationManagement(DataDealer dealer)
        {
            _dealer = dealer;
            // Subscribing here means every constructed instance receives the four event types as
            // soon as it exists.
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        /// <summary>
        /// Example: with OldId 5 and NewId 9, every delegate timer setting with UserId 5, in any
        /// template of the active room, ends up with UserId 9.
        /// </summary>
        public void Handle(DelegateCopied message)
        {
            try
            {
                using (var uow = new EfUnitOfWork())
                {
                    ((ObjectContext) uow.Context).ContextOptions.LazyLoadingEnabled = true;
                    IAdvancedTimerConfigurationRepository repo = new AdvancedTimerConfigurationRepository(uow);

                    var templates = repo.All(_dealer.Data.ActiveRoom);
                    foreach (var template in templates)
                    {
                        // Each template is fetched again by its Id, and its settings collection is
                        // read from that entity. With lazy loading switched on above, the
                        // collection is loaded on first access.
                        var speechTimerSetting = repo.Get(template.Id);

                        // The filter runs lazily and without a copy. This is enough here because
                        // only UserId is changed, and the collection itself is not modified while
                        // it is enumerated.
                        var settings = speechTimerSetting.DelegateSpeechTimerSettings
                            .Where(ds => ds.UserId == message.OldId);
                        foreach (var setting in settings)
                        {
                            setting.UserId = message.NewId;
                        }
                    }

                    // Commits once for all templates. If anything above throws, this line is never
                    // reached, so none of the reassignments from this event are committed.
                    uow.Commit();
                }
            }
            catch (Exception exception)
            {
                // Errors are swallowed, so the event publisher never sees a failure; the log is
                // the only trace.
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Mirrors the delegate copy handler, but works on group settings matched by GroupId.
        /// </summary>
        public void Handle(GroupCopied message)
        {
            try
            {
                using (var uow = new EfUnitOfWork())
                {
                    ((ObjectContext) uow.Context).ContextOptions.LazyLoadingEnabled = true;
                    IAdvancedTimerConfigurationRepository repo = new AdvancedTimerConfigurationRepository(uow);

                    var templates = repo.All(_dealer.Data.ActiveRoom);
                    foreach (var template in templates)
                    {
                        var speechTimerSetting = repo.Get(template.Id);

                        var settings = speechTimerSetting.GroupSpeechTimerSettings
                            .Where(gs => gs.GroupId == message.OldId);
                        foreach (var setting in settings)
                        {
                            setting.GroupId = message.NewId;
                        }
                    }

                    uow.Commit();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// If message.Ids is empty, no settings match, yet the unit of work still commits.
        /// </summary>
        public void Handle(DelegatesDeleted message)
        {
            try
            {
                using (var uow = new EfUnitOfWork())
                {
                    ((ObjectContext) uow.Context).ContextOptions.LazyLoadingEnabled = true;
                    IAdvancedTimerConfigurationRepository repo = new AdvancedTimerConfigurationRepository(uow);

                    var templates = repo.All(_dealer.Data.ActiveRoom);
                    foreach (var template in templates)
                    {
                        var speechTimerSetting = repo.Get(template.Id);

                        var settings = speechTimerSetting.DelegateSpeechTimerSettings
                            .Where(ds => message.Ids.Contains(ds.UserId))
                            .ToList(); // To avoid Enumeration was modified; enumeration operation may not execute
                        // DeleteObject marks each setting for deletion in the context. The rows
                        // are removed only when the commit below succeeds.
                        foreach (var setting in settings)
                        {
                            ((ObjectContext) uow.Context).DeleteObject(setting);
                        }
                    }

                    uow.Commit();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Mirrors the delegate delete handler, but works on group settings matched by GroupId.
        /// </summary>
        public void Handle(GroupsDeleted message)
        {
            try
            {
                using (var uow = new EfUnitOfWork())
                {
                    ((ObjectContext) uow.Context).ContextOptions.LazyLoadingEnabled = true;
                    IAdvancedTimerConfigurationRepository repo = new AdvancedTimerConfigurationRepository(uow);

                    var templates = repo.All(_dealer.Data.ActiveRoom);
                    foreach (var template in templates)
                    {
                        var speechTimerSetting = repo.Get(template.Id);

                        var settings = speechTimerSetting.GroupSpeechTimerSettings
                            .Where(gs => message.Ids.Contains(gs.GroupId))
                            .ToList(); // To avoid Enumeration was modified; enumeration operation may not execute
                        foreach (var setting in settings)
                        {
                            ((ObjectContext) uow.Context).DeleteObject(setting);
                        }
                    }

                    uow.Commit();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }
    }
}
