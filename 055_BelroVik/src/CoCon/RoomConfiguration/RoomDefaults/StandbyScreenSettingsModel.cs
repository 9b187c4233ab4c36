/*
 * Holds the editable standby screen settings (text and background colors, date and time display,
 * and video stream choice), built from the service's StandbyScreenSettings and split back into its
 * parts by the Get methods. Each setter returns early when the value is unchanged. Otherwise it
 * stores the value, raises PropertyChanged and fires one grouped event: colors, date/time or
 * video. StandbyScreenViewModel subscribes to those events and sends the matching Get method's
 * result to the service, so one event is enough to resend a whole group.
 */
using System;
using System.Windows.Media;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.StandbyScreen;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    public class StandbyScreenSettingsModel : PropertyChangedBase
    {
        #region EventsHandling
        /// <summary>
        /// Color setters invoke this only when a handler is attached, so TextColor or Background
        /// may be assigned through the property before a handler is attached.
        /// </summary>
        public EventHandler OnStandbyScreenColorsChanged;
        /// <summary>
        /// Raised by both IsDateShown and IsTimeShown; a listener reads both flags together through
        /// GetDataTimeSettings.
        /// </summary>
        public EventHandler OnStandbyScreenDateTimeChanged;
        /// <summary>
        /// Shared by IsVideoEnabled and VideoStreamId, so either change resends the enable flag and
        /// the stream id as one StandbyScreenVideo.
        /// </summary>
        public EventHandler OnStandbyScreenVideoChanged;
        public EventHandler OnStandbyScreenShowDuringMeetingChanged;
        #endregion

        #region Parameters
        private Color _textColor;
        private Color _background;
        private bool _IsDateShown;
        private bool _isTimeShown;
        private bool _isVideoEnabled;
        public VideoStreams _videoStreamId;


        public Color TextColor
        {
            get
            {
                return this._textColor;
            }

            set
            {
                // The equality check stops an identical color from raising PropertyChanged or
                // making the listener resend colors.
                if (this._textColor == value)
                {
                    return;
                }

                this._textColor = value;
                this.NotifyOfPropertyChange(() => this.TextColor);
                this.OnStandbyScreenColorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Color Background
        {
            get
            {
                return this._background;
            }

            set
            {
                if (this._background == value)
                {
                    return;
                }

                this._background = value;
                this.NotifyOfPropertyChange(() => this.Background);
                this.OnStandbyScreenColorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsDateShown
        {
            get
            {
                return this._IsDateShown;
            }

            set
            {
                if (this._IsDateShown == value)
                {
                    return;
                }

                this._IsDateShown = value;
                this.OnStandbyScreenDateTimeChanged?.Invoke(this, EventArgs.Empty);
                this.NotifyOfPropertyChange(() => this.IsDateShown);        
            }
        }

        public bool IsTimeShown
        {
            get
            {
                return this._isTimeShown;
            }

            set
            {
                if (this._isTimeShown == value)
                {
                    return;
                }

                this._isTimeShown = value;
                this.NotifyOfPropertyChange(() => this.IsTimeShown);
                this.OnStandbyScreenDateTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsVideoEnabled
        {
            get
            {
                return this._isVideoEnabled;
            }

            set
            {
                if (this._isVideoEnabled == value)
                {
                    return;
                }

                this._isVideoEnabled = value;
                this.NotifyOfPropertyChange(() => this.IsVideoEnabled);
                this.OnStandbyScreenVideoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public VideoStreams VideoStreamId
        {
            get
            {
                return this._videoStreamId;
            }
            set
            {
                if (this._videoStreamId == value)
                {
                    return;
                }

                this._videoStreamId = value;
                this.NotifyOfPropertyChange(() => this.VideoStreamId);
                this.OnStandbyScreenVideoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Leaves every field at its default; no event fires because nothing goes through the
        /// setters.
        /// </summary>
        public StandbyScreenSettingsModel()
        {
        }

        /// <summary>
        /// Copies the service values straight into the backing fields and bypasses the setters, so
        /// building the model raises no PropertyChanged and fires none of the change events, even
        /// if handlers exist. Colors, Dattim and Video must be non-null, as each is dereferenced.
        /// </summary>
        public StandbyScreenSettingsModel(StandbyScreenSettings standbyScreenSettings)
        {
            // A null or empty color string leaves that color at default(Color). Any other string
            // is parsed by ColorConverter, for example "#FF0000" or a named color, and an
            // unparsable one throws out of the constructor.
            if (!String.IsNullOrEmpty(standbyScreenSettings.Colors.Text))
                _textColor = (Color)(ColorConverter.ConvertFromString(standbyScreenSettings.Colors.Text));

            if (!String.IsNullOrEmpty(standbyScreenSettings.Colors.Background))
                _background = (Color)(ColorConverter.ConvertFromString(standbyScreenSettings.Colors.Background));

            _IsDateShown = standbyScreenSettings.Dattim.Date;
            _isTimeShown = standbyScreenSettings.Dattim.Time;
            _isVideoEnabled = standbyScreenSettings.Video.Enable;
            // The numeric stream id is cast straight to the enum; GetVideoSettings casts it back,
            // so the number passes through unchanged.
            _videoStreamId = (VideoStreams)standbyScreenSettings.Video.Stream_id;
        }

        public StandbyScreenColors GetColorsSettings()
        {
            // Color.ToString() gives "#AARRGGBB", and Remove(1, 2) drops the two alpha digits
            // after '#'. Opaque red "#FFFF0000" is sent as "#FF0000", so any transparency is not
            // sent.
            return new StandbyScreenColors() { Text = this.TextColor.ToString().Remove(1, 2), Background = this.Background.ToString().Remove(1, 2) };
        }

        /// <summary>
        /// Snapshot of both display flags; the listener calls it on every date/time change, so the
        /// pair is sent together.
        /// </summary>
        public StandbyScreenDateTime GetDataTimeSettings()
        {
            return new StandbyScreenDateTime() { Date =this.IsDateShown, Time =this.IsTimeShown };
        }

        /// <summary>
        /// Casts the enum back to the service's int stream id, reversing the cast in the
        /// constructor.
        /// </summary>
        public StandbyScreenVideo GetVideoSettings()
        {
            return new StandbyScreenVideo() { Enable = this.IsVideoEnabled, Stream_id = (int)this.VideoStreamId };
        }
    }
}
