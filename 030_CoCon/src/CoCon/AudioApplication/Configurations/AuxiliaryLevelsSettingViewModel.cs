/*
 * Keeps three auxiliary input levels and three auxiliary output levels shown in step with the
 * audio routing service. On activation it reads all six from the service. When a slider reports a
 * change, it reads that entry's current level and writes the new one only if they differ. If that
 * fails, it re-reads every level in the same direction. Level-changed messages from the event
 * aggregator overwrite the matching property, so changes made elsewhere reach the view.
 */
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.EventPublisher;
using System;
using Caliburn.Micro;

namespace CoCon.AudioApplication.Configurations
{
    public class AuxiliaryLevelsSettingViewModel : Screen, IHandle<AudioInputEntryLevelChanged>, IHandle<AudioOutputEntryLevelChanged>
    {
        /// <summary>
        /// Source of every level read and write; assigned once in the constructor.
        /// </summary>
        private readonly IAudioRoutingService _audioRoutingService;

        private int _inputLevel1;
        public int InputLevel1
        {
            get => _inputLevel1;
            set { _inputLevel1 = value; NotifyOfPropertyChange(() => InputLevel1); }
        }

        private int _inputLevel2;
        public int InputLevel2
        {
            get => _inputLevel2;
            set { _inputLevel2 = value; NotifyOfPropertyChange(() => InputLevel2); }
        }

        private int _inputLevel3;
        public int InputLevel3
        {
            get => _inputLevel3;
            set { _inputLevel3 = value; NotifyOfPropertyChange(() => InputLevel3); }
        }

        private int _outputLevel1;
        public int OutputLevel1
        {
            get => _outputLevel1;
            set { _outputLevel1 = value; NotifyOfPropertyChange(() => OutputLevel1); }
        }

        private int _outputLevel2;
        public int OutputLevel2
        {
            get => _outputLevel2;
            set { _outputLevel2 = value; NotifyOfPropertyChange(() => OutputLevel2); }
        }

        private int _outputLevel3;
        public int OutputLevel3
        {
            get => _outputLevel3;
            set { _outputLevel3 = value; NotifyOfPropertyChange(() => OutputLevel3); }
        }

        /// <summary>
        /// True only while a slider-triggered read or write is running; the finally blocks clear it
        /// even when the service call throws.
        /// </summary>
        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set { _isBusy = value; NotifyOfPropertyChange(() => IsBusy); }
        }

        public AuxiliaryLevelsSettingViewModel(IAudioRoutingService audioRoutingService, IEventAggregator eventAggregator)
        {
            _audioRoutingService = audioRoutingService;
            // Subscribing here is what routes both message types to the Handle methods below.
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Being async void, nothing above can catch its exceptions, so failures are handled here;
        /// inputs are read before outputs, and a failed input read means no output level is
        /// fetched.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                await UpdateInputLevels();
                await UpdateOutputLevels();
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Execute GetAudioInputEntryLevel or GetAudioOutputEntryLevel failed!");
            }
        }

        private async System.Threading.Tasks.Task UpdateOutputLevels()
        {
            // Entries 1 to 3 are read one at a time in order; if one throws, that entry and the
            // later ones keep their previous values.
            OutputLevel1 = await _audioRoutingService.GetAudioOutputEntryLevelAsync(1);
            OutputLevel2 = await _audioRoutingService.GetAudioOutputEntryLevelAsync(2);
            OutputLevel3 = await _audioRoutingService.GetAudioOutputEntryLevelAsync(3);
        }

        private async System.Threading.Tasks.Task UpdateInputLevels()
        {
            InputLevel1 = await _audioRoutingService.GetAudioInputEntryLevelAsync(1);
            InputLevel2 = await _audioRoutingService.GetAudioInputEntryLevelAsync(2);
            InputLevel3 = await _audioRoutingService.GetAudioInputEntryLevelAsync(3);
        }

        /// <summary>
        /// The number is the entry, 1 to 3, and the slider reports doubles; the write casts
        /// NewValue to int, which truncates toward zero, so 7.9 is sent as 7.
        /// </summary>
        public async void OnInputLevelValueChanged(int number, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            if (e.OldValue != e.NewValue)
            {
                IsBusy = true;

                try
                {
                    // The current level is read first so that no write is sent when the service
                    // already reports the new value.
                    var currentLevel = await _audioRoutingService.GetAudioInputEntryLevelAsync(number);
                    if (currentLevel != e.NewValue)
                    {
                        await _audioRoutingService.SetAudioInputEntryLevelAsync(number, (int)e.NewValue);
                    }
                }
                catch (Exception)
                {
                    // On a failed read or write, all three input levels are re-read so the bound
                    // properties show the service's values again; an alert appears only if that
                    // re-read also fails.
                    try
                    {
                        await UpdateInputLevels();
                    }
                    catch (Exception)
                    {
                        TelerikWindowManager.Alert("Error", "Execute GetAudioInputEntryLevel failed!");
                    }
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the input handler but uses the output get and set calls, and
        /// on failure re-reads the output levels.
        /// </summary>
        public async void OnOutputLevelValueChanged(int number, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            if (e.OldValue != e.NewValue)
            {
                IsBusy = true;

                try
                {
                    var currentLevel = await _audioRoutingService.GetAudioOutputEntryLevelAsync(number);
                    if (currentLevel != e.NewValue)
                    {
                        await _audioRoutingService.SetAudioOutputEntryLevelAsync(number, (int)e.NewValue);
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        await UpdateOutputLevels();
                    }
                    catch (Exception)
                    {
                        TelerikWindowManager.Alert("Error", "Execute GetAudioOutputEntryLevel failed!");
                    }
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Only output numbers 1, 2 and 3 are mapped; any other number matches no case and the
        /// message is ignored.
        /// </summary>
        public void Handle(AudioOutputEntryLevelChanged message)
        {
            switch (message.AuxOutputNumber)
            {
                case 1:
                    OutputLevel1 = message.Level;
                    break;
                case 2:
                    OutputLevel2 = message.Level;
                    break;
                case 3:
                    OutputLevel3 = message.Level;
                    break;
            }
        }        

        /// <summary>
        /// Input numbers other than 1 to 3 are ignored in the same way.
        /// </summary>
        public void Handle(AudioInputEntryLevelChanged message)
        {
            switch (message.AuxInputNumber)
            {
                case 1:
                    InputLevel1 = message.Level;
                    break;
                case 2:
                    InputLevel2 = message.Level;
                    break;
                case 3:
                    InputLevel3 = message.Level;
                    break;
            }
        }
    }
}
