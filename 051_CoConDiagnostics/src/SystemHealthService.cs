/*
 * Keeps an in-memory list of health issues built from application events. UnitStateChanged opens
 * or resolves a UnitWentOffline per unit id, and CentralUnitConnectionChanged opens or resolves a
 * CentralUnitConnectionLost. A new issue publishes HealthIssueOccurred, a resolution publishes
 * HealthIssueResolved, and Clear publishes HealthIssuesUpdated. Resolved issues stay in the list
 * until Clear removes them. Every read or write of the list happens under a lock on the list
 * itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using CoCon.Diagnostics.Events;
using CoCon.Diagnostics.Models;
using CoCon.Framework.Events.Application;
using CoCon.Framework.SystemRequirement;
using CoCon.RoomManagement.Events;

namespace CoCon.Diagnostics;

[ServiceBehavior]
public class SystemHealthService : ISystemHealthService,
    IApplicationEventHandler<UnitStateChanged>,
    IApplicationEventHandler<CentralUnitConnectionChanged>
{
    private readonly List<HealthIssue> _healthIssues = new List<HealthIssue>();
    private readonly IApplicationEventPublisher _eventPublisher;
    private readonly SystemRequirementAssist _systemRequirementAssist;

    public SystemHealthService(IApplicationEventPublisher eventPublisher, SystemRequirementAssist systemRequirementAssist)
    {
            _eventPublisher = eventPublisher;
            _systemRequirementAssist = systemRequirementAssist;
        }

    public ICollection<HealthIssue> GetHealthIssues()
    {
        // Returns a copy so callers can iterate without holding the lock; the issue objects
        // themselves are shared.
        lock (_healthIssues)
            return new List<HealthIssue>(_healthIssues);
    }

        public void Clear(bool resolvedOnly)
        {
            // Predicate trace: resolvedOnly false gives !false, so everything is removed;
            // resolvedOnly true removes only issues with a ResolvedEvent.
            lock (_healthIssues)
                _healthIssues.RemoveAll(hi => !resolvedOnly || hi.IsResolved);
            // Published outside the lock, and published even when nothing was removed.
            _eventPublisher.Publish(new HealthIssuesUpdated());
        }

        #region Event Handler

        public Task Handle(UnitStateChanged unitStateChanged)
        {
            lock (_healthIssues)
            {
                // An offline status adds an issue only when this lookup finds none, which keeps at
                // most one unresolved issue per unit id, the condition SingleOrDefault needs in
                // order not to throw.
                var unitWentOffline = FindUnresolvedUnitWentOffline(unitStateChanged);

                // Add UnitWentOffline
                if (unitStateChanged.Unit.ConnectionStatus == RoomManagement.Models.ConnectionStatus.Offline && unitWentOffline == null)
                    AddHealdIssue(new UnitWentOffline
                    {
                        OccurredEvent = unitStateChanged
                    });

                // Resolve UnitWentOffline
                else if (unitStateChanged.Unit.ConnectionStatus == RoomManagement.Models.ConnectionStatus.Online && unitWentOffline != null)
                {
                    // The issue is updated in place and stays listed; a later offline state for
                    // the same unit opens a new issue. Statuses other than Offline or Online
                    // change nothing.
                    unitWentOffline.ResolvedEvent = unitStateChanged;
                    _eventPublisher.Publish(new HealthIssueResolved
                    {
                        HealthIssue = unitWentOffline
                    });
                }
            }

                // Runs synchronously, so an already completed task is returned.
                return Task.CompletedTask;
            }


            public Task Handle(CentralUnitConnectionChanged connectionChanged)
            {
              lock (_healthIssues)
              {
                // Add CentralUnitConnectionLost
                if (!connectionChanged.IsConnected && _healthIssues.OfType<CentralUnitConnectionLost>().All(hi => hi.IsResolved))
                    AddHealdIssue(new CentralUnitConnectionLost
                    {
                        OccurredEvent = connectionChanged
                    });

                // Resolve CentralUnitConnection
                if (connectionChanged.IsConnected)
                {
                    // At most one unresolved loss exists, because a loss is added only when All
                    // reports every earlier one resolved (All is true on an empty list). A connect
                    // with none open, or a repeated disconnect, changes nothing.
                    var connectionLost = _healthIssues.OfType<CentralUnitConnectionLost>().SingleOrDefault(hi => !hi.IsResolved);
                    if (connectionLost != null)
                    {
                        connectionLost.ResolvedEvent = connectionChanged;
                        _eventPublisher.Publish(new HealthIssueResolved
                        {
                            HealthIssue = connectionLost
                        });
                    }
                }
              }

                return Task.CompletedTask;
            }

        #endregion

            #region Private Methods

            /// <summary>
            /// Callers must already hold the list lock; the event is published while the lock is
            /// still held.
            /// </summary>
            private void AddHealdIssue(HealthIssue healthIssue)
        {
            _healthIssues.Add(healthIssue);
            _eventPublisher.Publish(new HealthIssueOccurred
            {
                HealthIssue = healthIssue
            });
        }
        /// <summary>
        /// Casts OccurredEvent to UnitStateChanged, which holds for every UnitWentOffline created
        /// by the handler above.
        /// </summary>
        private UnitWentOffline FindUnresolvedUnitWentOffline(UnitStateChanged unitStateChanged)
            => _healthIssues.OfType<UnitWentOffline>().SingleOrDefault(hi => (hi.OccurredEvent as UnitStateChanged).Unit.Id == unitStateChanged.Unit.Id && !hi.IsResolved);


        /// <summary>
        /// Reads requirement issues without the list lock and returns them as a new list.
        /// </summary>
        public ICollection<SystemRequirementIssue> GetSystemRequirementIssues() => _systemRequirementAssist.SystemRequirementIssues.ToList();

        #endregion
    }
