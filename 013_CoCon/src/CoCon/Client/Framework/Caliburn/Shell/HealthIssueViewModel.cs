/*
 * Wraps one health issue for display and derives each grid column from the issue's occurred and
 * resolved events. The unit columns have values only when the occurred event is a
 * UnitStateChanged; for any other event type they are null. Resolve swaps in the resolved copy of
 * the issue so that the resolution columns can be refreshed.
 */
using System;
using CoCon.Client.Framework.Services.SystemHealth;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public class HealthIssueViewModel : global::Caliburn.Micro.PropertyChangedBase
    {
        public HealthIssue HealthIssue { get; private set; }

        public HealthIssueViewModel(HealthIssue healthIssue)
        {
            HealthIssue = healthIssue;
        }

        /// <summary>
        /// Shows the runtime type name of the issue object itself, not of its event.
        /// </summary>
        public string Event => HealthIssue.GetType().Name;

        /// <summary>
        /// The as-cast yields null for other event types, so Unit, UnitType and Serial are blank
        /// for non-unit issues.
        /// </summary>
        public int? Unit => (HealthIssue.OccurredEvent as UnitStateChanged)?.Unit.Id;

        public string UnitType => (HealthIssue.OccurredEvent as UnitStateChanged)?.Unit.Type;
        
        public string Serial => (HealthIssue.OccurredEvent as UnitStateChanged)?.Unit.Serial;

        /// <summary>
        /// OccurredEvent is read without a null check, so every wrapped issue must carry an
        /// occurred event.
        /// </summary>
        public DateTime OccurredDateTime => HealthIssue.OccurredEvent.TimeStamp.DateTime;

        public DateTime? ResolvedDateTime => HealthIssue.ResolvedEvent?.TimeStamp.DateTime;

        public bool IsResolved => ResolvedDateTime.HasValue;

        /// <summary>
        /// Replaces the wrapped issue with the resolved copy; ResolvedDateTime and IsResolved are raised, so
        /// bindings to both are refreshed by this call.
        /// </summary>
        internal void Resolve(HealthIssue healthIssue)
        {
            HealthIssue = healthIssue;
            
            NotifyOfPropertyChange(() => ResolvedDateTime);
            NotifyOfPropertyChange(() => IsResolved);
        }
    }
}
