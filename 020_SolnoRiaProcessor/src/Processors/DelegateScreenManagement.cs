/*
 * Keeps the state of the screens shown on delegate units and pushes screen commands to the
 * conference system and to connected clients. InitScreenSetting must run first: it creates
 * _allScreenParameters from ScreenConfiguration, the client license and the room configuration,
 * and removes unlicensed screens from AllScreenOnLicensed. Both collections are built from the
 * same _allScreens array, so they hold the same ScreenControl objects, and a change made through
 * one is seen through the other. SetScreen updates that shared state and then starts background
 * tasks for the notifications. The tab methods read and write per-screen show flags in the
 * settings store, except Messages and Video, which live in ScreenConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Services.RoomConfiguration;
using NLog;
using ServerShared.Configuration;

namespace SolnoRia.Processor.Processors
{
    public class DelegateScreenManagement
    {
        /// <summary>
        /// Gives access to room and seat data and to the system and client notifiers used by every
        /// command method.
        /// </summary>
        private readonly DataDealer _dealer;
        /// <summary>
        /// Starts with all eleven screens; InitScreenSetting removes the unlicensed ones and always
        /// removes Web, so this becomes the list the delegate screens may show.
        /// </summary>
        public ICollection<ScreenControl> AllScreenOnLicensed { get; }
        protected SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        /// <summary>
        /// Template of all eleven screens; both screen collections are filled from this array, so
        /// they share these instances.
        /// </summary>
        private readonly ScreenControl[] _allScreens =
        {
           new ScreenControl(CoConScreen.Home),
           new ScreenControl(CoConScreen.Discussion),
           new ScreenControl(CoConScreen.Agenda),
           new ScreenControl(CoConScreen.Delegates),
           new ScreenControl(CoConScreen.Voting),
           new ScreenControl(CoConScreen.Documents),
           new ScreenControl(CoConScreen.Messages),
           new ScreenControl(CoConScreen.Web),
           new ScreenControl(CoConScreen.Services),
           new ScreenControl(CoConScreen.Configuration),
           new ScreenControl(CoConScreen.Intercom)
        };

        /// <summary>
        /// Stays null until InitScreenSetting runs, so SetScreen (for any screen except All),
        /// ShowHideScreen, ResumeScreen and CheckScreenSettings need that call first.
        /// </summary>
        ICollection<ScreenControl> _allScreenParameters;
        /// <summary>
        /// Written only by SetScreen for CoConScreen.All and reported by GetScreenParameters.
        /// </summary>
        private bool _isAllScreenBlanked;

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public DelegateScreenManagement(DataDealer dataDealer)
        {
            _dealer = dataDealer;
            AllScreenOnLicensed = new List<ScreenControl>(_allScreens);
        }

        /// <summary>
        /// For CoConScreen.All only the blank flag is recorded and the per-screen items are left
        /// alone; for any other screen the target item takes the lock, go-to, hide and option
        /// values, and every other item loses its lock and go-to. Either way the command is then
        /// sent to the system and to the clients.
        /// </summary>
        public void SetScreen(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {

            if (screen == CoConScreen.All)
            {
                _isAllScreenBlanked = isShow;
            }
            else
            {
                var discussionControl = options as DiscussionControl;
                if (discussionControl != null)
                {
                    // When video is turned off in the configuration, the video flag is cleared
                    // here, so the forced-stream step below is skipped.
                    if (ScreenConfiguration.VideoSetting == false)
                    {
                        discussionControl.video = 0;
                    }

                    // A stream is forced only when video is on and the stream number is set and
                    // not negative. Seat 0 sends the stream to every microphone unit that can
                    // output video. Any other seat sends it only to that seat's unit.
                    if (discussionControl.video != 0 && discussionControl.videoStream != null && discussionControl.videoStream >= 0)
                    {
                        if (discussionControl.seatId == 0)
                        {
                            ForceVideoStream(discussionControl.videoStream.GetValueOrDefault());
                        }
                        else
                        {
                            ForceSeatVideoStream(discussionControl.seatId, discussionControl.videoStream.GetValueOrDefault());
                        }
                    }

                    // The list-visibility flags are taken from the stored Discussion option, so
                    // callers cannot change them through this method. At first these are the
                    // room-configuration values loaded by InitScreenSetting. Because item.Option
                    // is replaced below, later calls take them from the last stored option.
                    var storedDiscussionControl = _allScreenParameters.SingleOrDefault(x => x.Screen == CoConScreen.Discussion)?.Option as DiscussionControl;
                    if (storedDiscussionControl != null)
                    {
                        discussionControl.DelegateShowSpeakerList = storedDiscussionControl.DelegateShowSpeakerList;
                        discussionControl.DelegateShowRequestList = storedDiscussionControl.DelegateShowRequestList;
                        discussionControl.DelegateShowReplyList = storedDiscussionControl.DelegateShowReplyList;
                        discussionControl.ChairpersonShowSpeakerList = storedDiscussionControl.ChairpersonShowSpeakerList;
                        discussionControl.ChairpersonShowRequestList = storedDiscussionControl.ChairpersonShowRequestList;
                        discussionControl.ChairpersonShowReplyList = storedDiscussionControl.ChairpersonShowReplyList;

                    }
                }

                // Only one screen can hold a lock or go-to at a time, because every other item has
                // both flags cleared here.
                foreach (var item in AllScreenOnLicensed)
                {
                    if (item.Screen == screen)
                    {
                        item.IsLocked = isLocked;
                        item.IsGoTo = isGoto;
                        item.IsHide = !isShow;
                        item.Option = options;
                    }
                    else
                    {
                        item.IsLocked = false;
                        item.IsGoTo = false;
                    }
                }

            }

            // A non-zero seatId is treated as a seat number and replaced with that seat's unit id
            // before the system notification. The options object itself is changed, so the client
            // notification below also gets the unit id.
            if (options != null && options.seatId != 0)
            {
                options.seatId = _dealer.Data.Rooms.GetSeatBySeatNumber(options.seatId).MulticosUnitId;
                Task.Factory.StartNew(() => this._dealer.NotifyToSystem.NotifySetScreenToCd(99999, isLocked, isGoto, isShow, screen, options ?? new ScreenControlOptions()));


            }
            else
            {
                Task.Factory.StartNew(() => this._dealer.NotifyToSystem.NotifySetScreenToCd(99999, isLocked, isGoto, isShow, screen, options ?? new ScreenControlOptions()));

            }
            // Each notification runs on its own task, so their order is not fixed and this method
            // returns before they finish.
            Task.Factory.StartNew(() => _dealer.NotifyToClients.DelegateScreenSet(isLocked, isGoto, isShow, screen, options));
            // Clients are also told the lock is gone whenever a command arrives unlocked.
            if (!isLocked)
            {
                Task.Factory.StartNew(() => _dealer.NotifyToClients.ScreenLockRemoved());
            }
        }

        /// <summary>
        /// Starts both notifications in the background and returns true without waiting for them.
        /// </summary>
        public bool RemoveScreenLock()
        {
            Task.Factory.StartNew(() => _dealer.NotifyToSystem.NotifyRemoveScreenLockToCd(99999));
            Task.Factory.StartNew(() => _dealer.NotifyToClients.ScreenLockRemoved());
            return true;
        }

        /// <summary>
        /// Sends a visibility change only for screens found in _allScreenParameters, with the
        /// stored option or an empty one. Lock and go-to are sent as false, and no stored state
        /// changes.
        /// </summary>
        public void ShowHideScreen(CoConScreen screen, bool isShow)
        {
            var tmpScreen = _allScreenParameters.SingleOrDefault(o => o.Screen == screen);
            if (tmpScreen != null) _dealer.NotifyToSystem.NotifySetScreenToCd(99999, false, false, isShow, screen, tmpScreen.Option ?? new ScreenControlOptions());
        }

        /// <summary>
        /// Sends every screen again as unlocked. A screen is sent as shown only if it is still in
        /// AllScreenOnLicensed and not hidden. For example, Web is always removed by
        /// InitScreenSetting, so it is always sent as hidden.
        /// </summary>
        public void ResumeScreen()
        {
            foreach (var screen in _allScreenParameters)
                _dealer.NotifyToSystem.NotifySetScreenToCd(99999, false, false,
                    AllScreenOnLicensed.Any(s => s.Screen == screen.Screen) && !screen.IsHide,
                    screen.Screen, screen.Option ?? new ScreenControlOptions());
        }

        /// <summary>
        /// Returns the raw setting string for the screen, or null when none is stored. When a value
        /// exists it must parse as a boolean, or bool.Parse throws, and it also updates the
        /// matching licensed item's hide flag.
        /// </summary>
        public string GetScreenSetting(CoConScreen screen)
        {
            var value = _settingsHelper.GetSetting(screen.ToString());
            if (value != null)
            {
                foreach (var item in AllScreenOnLicensed)
                    if (item.Screen == screen)
                        item.IsHide = !bool.Parse(value);

                return value;
            }

            return null;
        }

        /// <summary>
        /// Writes only to the settings store; the in-memory screen state changes later, through
        /// GetScreenSetting or CheckScreenSettings.
        /// </summary>
        public void SetScreenSetting(CoConScreen screen, bool isShow)
        {
            _settingsHelper.ChangeSetting(screen.ToString(), isShow.ToString());
        }

        /// <summary>
        /// Returns a new collection holding the same ScreenControl objects, together with the
        /// blank-all flag.
        /// </summary>
        public ObservableCollection<ScreenControl> GetScreenParameters(out bool isAllScreenBlanked)
        {
            isAllScreenBlanked = _isAllScreenBlanked;
            return new ObservableCollection<ScreenControl>(AllScreenOnLicensed);
        }

        /// <summary>
        /// Applies the stored show flags to each screen and to its licensed counterpart. Stored
        /// values must be "True" or "False" in any case, or bool.Parse throws.
        /// </summary>
        public void CheckScreenSettings()
        {
            foreach (var screen in _allScreenParameters)
            {
                var value = _settingsHelper.GetSetting(screen.Screen.ToString());
                if (value != null)
                {
                    var tt = AllScreenOnLicensed.SingleOrDefault(t => t.Screen == screen.Screen);
                    if (tt != null) tt.IsHide = screen.IsHide = !bool.Parse(value);
                }

                // Messages visibility follows MessageScreenSetting and overrides the stored value
                // read just above.
                if (screen.Screen == CoConScreen.Messages)
                {
                    screen.IsHide = !ScreenConfiguration.MessageScreenSetting;
                    if (AllScreenOnLicensed.Select(t => t.Screen == CoConScreen.Messages) != null && screen.IsHide)
                        AllScreenOnLicensed.Remove(screen);
                    else if (AllScreenOnLicensed.Select(t => t.Screen == CoConScreen.Messages) == null && !screen.IsHide)
                        AllScreenOnLicensed.Add(screen);
                }
            }
        }

        /// <summary>
        /// Builds the screen parameters from ScreenConfiguration and the client license, then trims
        /// AllScreenOnLicensed. A second call finds the removed screens already gone, because
        /// Remove with a null from FirstOrDefault removes nothing.
        /// </summary>
        public void InitScreenSetting()
        {
            _allScreenParameters = new List<ScreenControl>(_allScreens);
            var license = License.GetInstance(LicenseMode.Client);
            foreach (var screen in _allScreenParameters)
            {
                switch (screen.Screen)
                {
                    case CoConScreen.Discussion:
                        screen.IsHide = !ScreenConfiguration.DiscussionSetting;
                        var discussionControl = new DiscussionControl(ScreenConfiguration.VideoSetting ? 1 : 0);
                        // Loads the speaker, request and reply list flags from the room
                        // configuration service into the Discussion option, which SetScreen later
                        // copies into incoming discussion options.
                        Service<IRoomConfigurationService>.Use(service =>
                        {
                            var config = service.GetRoomConfiguration();
                            discussionControl.DelegateShowSpeakerList = config.DelegateShowSpeakerList;
                            discussionControl.DelegateShowRequestList = config.DelegateShowRequestList;
                            discussionControl.DelegateShowReplyList = config.DelegateShowReplyList;
                            discussionControl.ChairpersonShowSpeakerList = config.ChairpersonShowSpeakerList;
                            discussionControl.ChairpersonShowRequestList = config.ChairpersonShowRequestList;
                            discussionControl.ChairpersonShowReplyList = config.ChairpersonShowReplyList;
                        });
                        screen.Option = discussionControl;
                        break;
                    case CoConScreen.Home:
                        screen.IsHide = !ScreenConfiguration.HomeSetting;
                        break;
                    case CoConScreen.Delegates:
                        screen.IsHide = !ScreenConfiguration.DelegatesSetting;
                        break;
                    case CoConScreen.Agenda:
                        screen.IsHide = !ScreenConfiguration.AgendaSetting;
                        break;
                    case CoConScreen.Configuration:
                        screen.IsHide = !ScreenConfiguration.ConfigurationSetting;
                        break;
                    case CoConScreen.Documents:
                        // For licensed modules, hide means the module is licensed and its setting
                        // is off. If Documents is unlicensed, IsHide ends up false here, but the
                        // screen is taken out of AllScreenOnLicensed below, so it is still not
                        // offered. Messages, Services, Voting and Intercom follow the same
                        // pattern.
                        screen.IsHide = license.IsDocumentLicensed && !ScreenConfiguration.DocumentsSetting;
                        break;
                    case CoConScreen.Messages:
                        screen.IsHide = license.IsMessageLicensed && !ScreenConfiguration.MessageScreenSetting;
                        break;
                    case CoConScreen.Services:
                        screen.IsHide = license.IsServiceLicensed && !ScreenConfiguration.ServicesSetting;
                        break;
                    case CoConScreen.Voting:
                        screen.IsHide = license.IsVotingLicensed && !ScreenConfiguration.VotingSetting;
                        break;
                    case CoConScreen.Intercom:
                        screen.IsHide = license.IsIntercomLicensed && !ScreenConfiguration.IntercomSetting;
                        break;
                    case CoConScreen.Web:
                        screen.IsHide = !ScreenConfiguration.WebSetting;
                        break;
                }
            }

            // Remove Screen in all setting if client is not licensed
            if (!license.IsIntercomLicensed)
            {
                AllScreenOnLicensed.Remove(AllScreenOnLicensed.FirstOrDefault(t => t.Screen == CoConScreen.Intercom));
            }

            if (!license.IsServiceLicensed)
            {
                AllScreenOnLicensed.Remove(AllScreenOnLicensed.FirstOrDefault(t => t.Screen == CoConScreen.Services));
            }

            // Messages is also removed when its screen setting is off, even if it is licensed.
            if (!license.IsMessageLicensed || !ScreenConfiguration.MessageScreenSetting)
            {
                AllScreenOnLicensed.Remove(AllScreenOnLicensed.FirstOrDefault(t => t.Screen == CoConScreen.Messages));
            }

            if (!license.IsDocumentLicensed)
            {
                AllScreenOnLicensed.Remove(AllScreenOnLicensed.FirstOrDefault(t => t.Screen == CoConScreen.Documents));
            }

            if (!license.IsVotingLicensed)
            {
                AllScreenOnLicensed.Remove(AllScreenOnLicensed.FirstOrDefault(t => t.Screen == CoConScreen.Voting));
            }

            // Remove always Web screen
            AllScreenOnLicensed.Remove(AllScreenOnLicensed.FirstOrDefault(t => t.Screen == CoConScreen.Web));
        }


        /// <summary>
        /// Passes the microphone id straight to the system notifier.
        /// </summary>
        public void ResetDisplay(int micId)
        {
            this._dealer.NotifyToSystem.ResetDisplay(micId);
        }

        /// <summary>
        /// Lists the five core tabs and Video first, then adds each licensed module tab. Video and
        /// Messages come from ScreenConfiguration, matching where SetTabConfiguration writes them;
        /// the others are parsed from the settings store, so a missing key makes bool.Parse throw.
        /// </summary>
        public ICollection<CoConTabConfiguration> GetTabConfigurations()
        {
            var value = new List<CoConTabConfiguration>
            {
                new CoConTabConfiguration(CoConScreen.Home,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Home.ToString()))),
                new CoConTabConfiguration(CoConScreen.Discussion, bool.Parse(_settingsHelper.GetSetting(CoConScreen.Discussion.ToString()))),
                new CoConTabConfiguration(CoConScreen.Agenda,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Agenda.ToString()))),
                new CoConTabConfiguration(CoConScreen.Delegates,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Delegates.ToString()))),
                new CoConTabConfiguration(CoConScreen.Configuration,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Configuration.ToString()))),
                new CoConTabConfiguration(CoConScreen.Video,ScreenConfiguration.VideoSetting)
            };
            var license = License.GetInstance(LicenseMode.Client);
            if (license.IsVotingLicensed)
                value.Add(new CoConTabConfiguration(CoConScreen.Voting,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Voting.ToString()))));
            if (license.IsDocumentLicensed)
                value.Add(new CoConTabConfiguration(CoConScreen.Documents,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Documents.ToString()))));
            if (license.IsMessageLicensed)
                value.Add(new CoConTabConfiguration(CoConScreen.Messages, ScreenConfiguration.MessageScreenSetting));
            if (license.IsServiceLicensed)
                value.Add(new CoConTabConfiguration(CoConScreen.Services,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Services.ToString()))));
            if (license.IsIntercomLicensed)
                value.Add(new CoConTabConfiguration(CoConScreen.Intercom,bool.Parse(_settingsHelper.GetSetting(CoConScreen.Intercom.ToString()))));
            return value;
        }

        /// <summary>
        /// Routes each tab's show flag to its store: Messages and Video to ScreenConfiguration, and
        /// every other screen to the settings store under the screen's name.
        /// </summary>
        public void SetTabConfiguration(CoConTabConfiguration config)
        {
            if (config == null)
                throw new ApplicationException("SetTabConfiguration: parameter is null");
            switch (config.Screen)
            {
                case CoConScreen.Messages:
                    ScreenConfiguration.MessageScreenSetting = config.Show;
                    break;
                case CoConScreen.Video:
                    ScreenConfiguration.VideoSetting = config.Show;
                    break;
                default:
                    _settingsHelper.ChangeSetting(config.Screen.ToString(), config.Show.ToString());
                    break;
            }
            
        }

        /// <summary>
        /// Seeds tab defaults: core tabs, Web and Video default to shown, and licensed modules
        /// default to their license flag. Messages is not written here.
        /// </summary>
        public void ApplyDefaultTabConfigurationsFromLicense()
        {
            var license = License.GetInstance(LicenseMode.Client);
            UpdateTabConfigurationToConfigFile(CoConScreen.Home.ToString(), true);
            UpdateTabConfigurationToConfigFile(CoConScreen.Discussion.ToString(), true);
            UpdateTabConfigurationToConfigFile(CoConScreen.Agenda.ToString(),true);
            UpdateTabConfigurationToConfigFile(CoConScreen.Delegates.ToString(),true);
            UpdateTabConfigurationToConfigFile(CoConScreen.Configuration.ToString(),true);
            UpdateTabConfigurationToConfigFile(CoConScreen.Web.ToString(),true);
            UpdateTabConfigurationToConfigFile(CoConScreen.Voting.ToString(),license.IsVotingLicensed);
            UpdateTabConfigurationToConfigFile(CoConScreen.Documents.ToString(),license.IsDocumentLicensed);
            UpdateTabConfigurationToConfigFile(CoConScreen.Services.ToString(),license.IsServiceLicensed);
            UpdateTabConfigurationToConfigFile(CoConScreen.Intercom.ToString(),license.IsIntercomLicensed);
            UpdateTabConfigurationToConfigFile(CoConScreen.Video.ToString(),true);
        }

        /// <summary>
        /// Writes the default when the key is missing. An existing value is only ever turned from
        /// true to false. For example, stored "True" with an unlicensed Voting becomes "False", but
        /// stored "False" with value true stays "False".
        /// </summary>
        private void UpdateTabConfigurationToConfigFile(string key, bool value)
        {
            if (_settingsHelper.GetSetting(key) == null)
            {
                _settingsHelper.ChangeSetting(key, value.ToString());
            }
            else if (bool.Parse(_settingsHelper.GetSetting(key)) && !value)
            {
                //need to overwrite previous setting
                _settingsHelper.ChangeSetting(key, value.ToString());
            }
        }

        /// <summary>
        /// Sends the stream to every cached microphone unit that can output video.
        /// </summary>
        private void ForceVideoStream(int streamId)
        {
            this._dealer.NotifyToSystem.ForceVideoStream(
                this._dealer.Data.Rooms.CurrentUnitCache.OfType<MicrophoneUnit>()
                    .Where<MicrophoneUnit>(o => o.CanVideoOutCapability).ToList(), streamId);
        }

        /// <summary>
        /// Maps the seat number to its unit and forces the stream only on that unit if it can
        /// output video. An unknown seat is logged and nothing is sent.
        /// </summary>
        private void ForceSeatVideoStream(int seatId, int streamId)
        {
            Seat seat = this._dealer.Data.Rooms.GetSeatBySeatNumber(seatId);
            if (seat == null)
            {
                _logger.Error("Please enter the correct seat ID");
                return;
            }
            this._dealer.NotifyToSystem.ForceVideoStream(
                this._dealer.Data.Rooms.CurrentUnitCache.OfType<MicrophoneUnit>()
                    .Where<MicrophoneUnit>(o => o.SystemUnitId == seat.MulticosUnitId && o.CanVideoOutCapability).ToList(), streamId);
        }
    }
}
