/*
 * Fault list screen that loads health issues from the system health service into a bindable
 * collection and keeps the list current from aggregator messages. On activation it reloads the
 * full list and subscribes only after that, while deactivation unsubscribes. An occurred message
 * appends a row, and a resolved message finds the matching row and swaps in the resolved issue. An
 * updated message reloads everything. Rows are matched through the class's own IEqualityComparer
 * implementation, which compares the JSON form of the occurred events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.SystemHealth;
using HealthIssue = CoCon.Client.Framework.Services.SystemHealth.HealthIssue;
using Newtonsoft.Json;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public class SystemHealthViewModel : Screen, 
        IEqualityComparer<HealthIssue>,
        IHandle<HealthIssuesUpdated>, 
        IHandle<HealthIssueOccurred>,
        IHandle<HealthIssueResolved>

    {
        private readonly ISystemHealthService _systemHealthService;
        private readonly IEventAggregator _eventAggregator;
        private bool _isBusy;

        /// <summary>
        /// A bindable collection, so adds and clears notify the bound grid.
        /// </summary>
        public IObservableCollection<HealthIssueViewModel> HealthIssues { get; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public SystemHealthViewModel(ISystemHealthService systemHealthService, IEventAggregator eventAggregator)
        {
            DisplayName = "Faults";
            HealthIssues = new BindableCollection<HealthIssueViewModel>();
            _systemHealthService = systemHealthService;
            _eventAggregator = eventAggregator;
        }

        public void ClearAll() => Clear(false, "Failed to clear health issues");

        public void ClearResolved() => Clear(true, "Failed to clear resolved health issues");

        /// <summary>
        /// The method is async void, so every exception is caught here; IsBusy brackets the call,
        /// and the local list is not changed by this method.
        /// </summary>
        private async void Clear(bool onlyResolved, string failure)
        {
            IsBusy = true;
            try
            {
                await _systemHealthService.ClearAsync(onlyResolved);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert($"Error", failure);
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override async void OnActivate()
        {
            await UpdateHealthIssues();
            // Because subscribing happens after the load, messages published while the load is
            // running are not received.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnDeactivate(bool close)
        {
            _eventAggregator.Unsubscribe(this);
        }
        
        private async Task UpdateHealthIssues()
        {
            IsBusy = true;
            try
            {
                // The list is cleared before the await, so it stays empty while loading and also
                // after a failed load.
                HealthIssues.Clear();
                HealthIssues.AddRange((await _systemHealthService.GetHealthIssuesAsync()).Select(hi => new HealthIssueViewModel(hi)));
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert($"Error", $"Failed to load health issues");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public async void Handle(HealthIssuesUpdated message)
        {
            await UpdateHealthIssues();
        }

        public void Handle(HealthIssueResolved message)
        {
            // The message's issue is mapped into the local HealthIssue type before it is compared
            // with the existing rows.
            var healthIssue = Mapper.Map<HealthIssue>(message.HealthIssue);
            HealthIssues
                .SingleOrDefault(hi => Equals(hi.HealthIssue, healthIssue))?
                .Resolve(healthIssue);
        }

        public void Handle(HealthIssueOccurred message)
        {
            HealthIssues.Add(new HealthIssueViewModel(Mapper.Map<HealthIssue>(message.HealthIssue)));
        }

        /// <summary>
        /// Two issues are equal when their occurred events serialize to identical JSON strings, so
        /// every serialized property value must match; resolved events play no part, which lets a
        /// resolved copy match its open row.
        /// </summary>
        public bool Equals(HealthIssue x, HealthIssue y)
        {
            var a = JsonConvert.SerializeObject(x.OccurredEvent);
            var b = JsonConvert.SerializeObject(y.OccurredEvent);
            return a == b;
        }

        public int GetHashCode(HealthIssue obj)
        {
            return obj.GetHashCode();
        }
    }
}
