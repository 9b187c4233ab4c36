/*
 * Display state for one interpretation channel. Fixed details come from the LanguageChannel and a
 * copied booth list. Quality, listener count and auto-floor state are updated through the Changed
 * methods, and each method raises a change notification for what it altered.
 */
using System.Collections.Generic;
using System.Linq;
using CoCon.Client.Framework.Services.Interpretation;

using Caliburn.Micro;

namespace CoCon.InterpreterApplication.Monitoring.Monitoring
{
    public class ChannelStateViewModel : PropertyChangedBase
    {
        private string language;
        private string displayName;
        private int listeners;
        private int quality;
        public string _autoFloorChannel;

        public ChannelStateViewModel(LanguageChannel channel, ICollection<int> booths, ChannelQuality q, ChannelListeners l)
        {
            Order = channel.Order;
            language = channel.Language;
            DisplayName = channel.DisplayText;
            Booths = booths.ToList();
            // Computed once from the copied list. Later changes to Booths do not update this text.
            BoothNumber = GetBoothNumberDetail();

            // A missing quality record becomes 0xFF, which Quality shows as "X". A missing
            // listener record becomes 0.
            quality = q != null ? q.Quality : 0xFF;  // 0xFF means unavailable
            listeners = l != null ? l.Listeners : 0;
        }

        public List<int> Booths { get; private set; }
        public int Order { get; set; }

        /// <summary>
        /// Neither this setter nor the DisplayName setter raises a change notification.
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        
        public string Listeners
        {
            get { return $"{listeners}"; }
        }

        public string BoothNumber { get; set; }

        /// <summary>
        /// Example mapping: 0 gives "floor", 1 gives "+", 2 to 4 give one to three dashes, 7 gives
        /// " - 6 ", and 255 or any negative value gives "X".
        /// </summary>
        public string Quality
        {
            get
            {
                switch (quality)
                {
                    case 0: return "floor";
                    case 1: return "+";
                    case 2: return "-";
                    case 3: return "--";
                    case 4: return "---";
                    default:
                        if (quality > 4 && quality < 0xFF)
                        {
                            return " - " + (quality - 1) + " ";
                        }
                        return "X";
                }
            }
        }

        public bool IsAutoFloorActive { get; set; }
        
        public string AutoFloorChannel
        {
            get { return _autoFloorChannel; }
            set
            {
                _autoFloorChannel = value;
                NotifyOfPropertyChange(() => AutoFloorChannel);
            }
        }

        public void ChannelQualityChanged(int quality)
        {
            this.quality = quality;
            NotifyOfPropertyChange(() => Quality);
        }

        public void ChannelListenersUpdated(int listeners)
        {
            this.listeners = listeners;
            NotifyOfPropertyChange(() => Listeners);
        }

        /// <summary>
        /// Each booth is zero-padded to two digits and the values are joined with "; ". For
        /// example, [3, 12] gives "03; 12" and an empty list gives an empty string.
        /// </summary>
        private string GetBoothNumberDetail()
        {
            var details = string.Empty;

            foreach (var booth in Booths)
            {
                if (!string.IsNullOrEmpty(details))
                {
                    details += "; ";
                }
                details += booth.ToString("D2");
            }

            return details;
        }

        /// <summary>
        /// IsAutoFloorActive is a plain auto-property, so its notification is raised here after
        /// both values are set.
        /// </summary>
        public void ChannelAutoFloorChanged(bool isActive, string autoChannel)
        {
            IsAutoFloorActive = isActive;
            AutoFloorChannel = autoChannel;
            NotifyOfPropertyChange(() => IsAutoFloorActive);
        }
    }
}
