using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CoCon.AudioRouting.Data;
using CoCon.AudioRouting.Events;
using CoCon.AudioRouting.Models;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Extensions;

namespace CoCon.AudioRouting
{
  /// <summary>
  /// Implements <see cref="IAudioRoutingService" />
  /// </summary>
  /// <seealso cref="IAudioRoutingService" />
  public class AudioRoutingService : IAudioRoutingService
  {
    #region Properties

    /// <summary>
    ///   Gets the Audio router module.
    /// </summary>
    protected AudioRoutingErsModule Module { get; private set; }

    /// <summary>
    ///   Gets the Audio router dao to dto translater.
    /// </summary>
    protected AudioRoutingTranslator Translator { get; private set; }

    /// <summary>
    ///   Gets the event publisher.
    /// </summary>
    protected IApplicationEventPublisher Publisher { get; private set; }

    #endregion

    #region Construction

    /// <summary>
    ///   Initializes a new instance of the <see cref="AudioRoutingService" /> class.
    /// </summary>
    /// <param name="module">The audio routing ERS module.</param>
    /// <param name="translator"> The translator.</param>
    /// <param name="publisher">The event publisher.</param>
    public AudioRoutingService(AudioRoutingErsModule module, AudioRoutingTranslator translator,
        IApplicationEventPublisher publisher)
    {
      Module = module;
      Translator = translator;
      Publisher = publisher;

      // Handlers are attached to the module's events for the lifetime of the module and are never
      // detached, so each service instance stays subscribed.
      module.NodeStateChanged += ModuleOnNodeStateChanged;
      module.AudioEntryLevelChanged += ModuleOnAudioEntryLevelChanged;
      module.CurrentAudioConfigurationChanged += ModuleOnCurrentAudioConfigurationChanged;
    }

    /// <summary>
    /// The module raises this with the numeric configuration id, and the event carries it as a
    /// string.
    /// </summary>
    private void ModuleOnCurrentAudioConfigurationChanged(object sender, int id)
    {
      Publisher.Publish(new ActiveAudioConfigurationChanged {RoomId = Module.RoomId, ConfigurationId = id.ToString()});
    }

    private void ModuleOnNodeStateChanged(object sender, AudioRoutingNodeSpecifier routingNode)
    {
      Publisher.Publish(new AudioRoutingNodesStateChanged {RoomId = Module.RoomId,
          Node = Translator.CreateAudioRoutingNodeDto(routingNode.Node),
          SystemChannel = routingNode.System_channel});
    }

    /// <summary>
    /// Module entry names are "auxin&lt;n&gt;" for inputs and "auxout&lt;n&gt;" for outputs.
    /// Anything not starting with "auxin" is treated as an output.
    /// </summary>
    private void ModuleOnAudioEntryLevelChanged(object sender, AudioEntryLevel audioEntryLevel)
    {
      if (audioEntryLevel.Entry.StartsWith("auxin"))
      {
        // Substring(5) skips "auxin", so "auxin3" becomes input 3. The module level is in tenths,
        // so 125 is published as 12. Integer division truncates, and a non-numeric suffix makes
        // int.Parse throw inside the event handler.
        Publisher.Publish(new AudioInputEntryLevelChanged {RoomId = Module.RoomId, AuxInputNumber = int.Parse(audioEntryLevel.Entry.Substring(5)), Level = audioEntryLevel.Level / 10});
      }
      else
      {
        // Substring(6) skips "auxout", so "auxout2" becomes output 2. The level is divided by 10
        // as it is for inputs.
        Publisher.Publish(new AudioOutputEntryLevelChanged {RoomId = Module.RoomId, AuxOutputNumber = int.Parse(audioEntryLevel.Entry.Substring(6)), Level = audioEntryLevel.Level / 10} );
      }
    }

    #endregion

    #region Implement IAudioRoutingService

    /// <summary>
    /// Returns the current active audio routing configuration
    /// </summary>
    /// <returns>
    /// Audio routing configuration
    /// </returns>
    public async Task<Models.AudioRoutingConfiguration> GetActiveConfiguration()
    {
      // The current configuration id must be fetched first, because the details call needs it.
      return Translator.CreateAudioRoutingConfigurationDto(await Module.GetAudioConfigurationDetails(await Module.GetCurrentAudioConfiguration()));
    }

    /// <summary>
    /// Gets the list of predefined and user defined audio configurations
    /// </summary>
    /// <returns>A list of audio routing configurations</returns>
    public async Task<ICollection<Models.AudioRoutingDescription>> GetAudioRoutingConfigurations()
    {
      var result = (await Module.GetAudioConfigurations()).Select(c => new Models.AudioRoutingDescription
      {
        Id = c.Id,
        Name = c.Name,
        Description = c.Description,
        IsPredefined = c.Predefined
      });

      return new List<Models.AudioRoutingDescription>(result);
    }

    /// <summary>
    /// Gets an audio routing configuration
    /// </summary>
    /// <param name="id">The configuration id</param>
    /// <returns>The audio routing configuration</returns>
    public async Task<Models.AudioRoutingConfiguration> GetAudioRoutingConfiguration(int id)
    {
      var config = await Module.GetAudioConfigurationDetails(id);

      return Translator.CreateAudioRoutingConfigurationDto(config);
    }

    /// <summary>
    /// Deletes an audio routing configuration
    /// </summary>
    /// <param name="id">The configuration id</param>
    public async Task DeleteAudioRoutingConfiguration(int id)
    {
      await Module.DeleteAudioConfiguration(id);
    }

    /// <summary>
    /// Creates a new audio routing configuration
    /// </summary>
    /// <param name="name">The name what the configuration should get</param>
    /// <returns>The audio routing configuration</returns>
    public async Task<Models.AudioRoutingDescription> CreateAudioRoutingConfiguration(string name)
    {
      // This snapshot of existing descriptions is what lets the new entry be found after adding.
      var oldDescriptions = await Module.GetAudioConfigurations();

      // Id -1 asks the module to add a configuration rather than update one. The groups and
      // channels start as empty lists, not null, so the translator can enumerate them.
      var configuration = new Data.AudioRoutingConfiguration()
      {
        Id = -1,
        Name = name,
        // We don't have a description yet
        Description = name,
        Inp_grps = new List<AudioRoutingInputGroup>(),
        Channels = new List<Data.Channel>(),
        Out_grps = new List<AudioRoutingOutputGroup>()
      };

      // The module returns the full list after the add. Except removes the entries taken before
      // the add, which leaves the new one. This relies on the description type comparing by value;
      // if nothing new remains, First throws.
      var newDescription =
          (await Module.AddOrUpdateAudioConfiguration(configuration))
          .Except(oldDescriptions).First();

      return new Models.AudioRoutingDescription()
      {
        Id = newDescription.Id,
        Name = newDescription.Name,
        Description = newDescription.Description,
        IsPredefined = newDescription.Predefined
      };
    }

    /// <summary>
    /// Updates an audio routing configuration
    /// </summary>
    /// <param name="configuration">The audio routing configuration</param>
    /// <returns>The updated audio routing configuration</returns>
    public async Task<Models.AudioRoutingConfiguration> UpdateAudioRoutingConfiguration(Models.AudioRoutingConfiguration configuration)
    {
      var config = Translator.CreateAudioRoutingConfigurationDao(configuration);

      await Module.AddOrUpdateAudioConfiguration(config);

      // The configuration is reread from the module after saving, so the caller gets the stored
      // state rather than its own input.
      return Translator.CreateAudioRoutingConfigurationDto(await Module.GetAudioConfigurationDetails(configuration.Id));
    }

    /// <summary>
    /// Gets the maximum number of language channels for dynamic audio routing
    /// </summary>
    /// <returns>The maximum number of language channels</returns>
    public async Task<int> GetMaximumNumberOfLanguageChannels()
    {
      return await Module.GetMaximumNumberOfLanguageChannels();
    }

    /// <summary>
    /// Sets the maximum number of language channels for dynamic audio routing
    /// </summary>
    /// <param name="max">The maximum number of language channels</param>
    public async Task SetMaximumNumberOfLanguageChannels(int max)
    {
      await Module.SetMaximumNumberOfLanguageChannels(max);
    }

    /// <summary>
    /// Sets the state of a node
    /// </summary>
    /// <param name="systemChannel">The system channel</param>
    /// <param name="node">New node state</param>
    public async Task SetAudioRoutingInputNodeState(string systemChannel, Models.AudioRoutingNode node)
    {
      await Module.SetNodeState(new AudioRoutingNodeSpecifier() { System_channel = systemChannel, Node = Translator.CreateAudioRoutingNodeDao(node) });
    }

    /// <summary>
    /// Sets the audio entry level of an input
    /// </summary>
    /// <param name="auxInputNumber">The input number</param>
    /// <param name="level">The new level</param>
    public async Task SetAudioInputEntryLevel(int auxInputNumber, int level)
    {
      // Levels are stored by the module in tenths, so a level of 12 is sent as 120. The entry name
      // must follow the "auxin<n>" pattern that the change handler parses.
      await Module.SetAudioEntryLevel(new AudioEntryLevel() { Entry = "auxin" + auxInputNumber, Level = level * 10 });
    }

    /// <summary>
    /// Sets the audio entry level of an output
    /// </summary>
    /// <param name="auxOutputNumber">The output number</param>
    /// <param name="level">The new level</param>
    public async Task SetAudioOutputEntryLevel(int auxOutputNumber, int level)
    {
      // Output entries use the "auxout<n>" pattern. The level is scaled by 10, the same as for
      // inputs.
      await Module.SetAudioEntryLevel(new AudioEntryLevel() { Entry = "auxout" + auxOutputNumber, Level = level * 10 });
    }

    /// <summary>
    /// Gets the audio entry level of an input
    /// </summary>
    /// <param name="auxInputNumber">The input number</param>
    /// <returns>The entry level</returns>
    public async Task<int> GetAudioInputEntryLevel(int auxInputNumber)
    {
      // Reading back divides by 10 and truncates, so a stored 125 reads as 12.
      return (await Module.GetAudioEntryLevel("auxin" + auxInputNumber)).Level / 10;
    }

    /// <summary>
    /// Gets the audio entry level of an output
    /// </summary>
    /// <param name="auxOutputNumber">The output number</param>
    /// <returns>The entry level</returns>
    public async Task<int> GetAudioOutputEntryLevel(int auxOutputNumber)
    {
      return (await Module.GetAudioEntryLevel("auxout" + auxOutputNumber)).Level / 10;
    }

    /// <summary>
    /// Activate an audio routing configuration
    /// </summary>
    /// <param name="id">The configuration id to activate</param>
    public async Task ChangeActiveConfiguration(int id)
    {
      await Module.SetCurrentAudioConfiguration(id);
    }

    /// <summary>
    /// Gets the available audio inputs
    /// </summary>
    /// <returns>List of available audio inputs</returns>
    public async Task<ICollection<AudioInput>> GetAvailableAudioInputs()
    {
      // Inputs from all groups the module returns are flattened into one list, in module order.
      var inputs = new List<AudioInput>();
      var daoInputs = await Module.GetInputs();

      foreach (var daoInput in daoInputs)
      {
        inputs.AddRange(daoInput.Inputs.Select(i => Translator.GetAudioInput(i)));
      }

      return inputs;
    }

    /// <summary>
    /// Gets the available audio outputs
    /// </summary>
    /// <returns>List of available audio outputs</returns>
    public async Task<ICollection<AudioOutput>> GetAvailableAudioOutputs()
    {
      var outputs = new List<AudioOutput>();
      var daoOutputs = await Module.GetOutputs();

      foreach (var daoOutput in daoOutputs)
      {
        outputs.AddRange(daoOutput.Outputs.Select(o => Translator.GetAudioOutput(o)));
      }

      return outputs;
    }

    /// <summary>
    /// Gets the reduction level for automatic gain.
    /// </summary>
    /// <returns>The value.</returns>
    public async Task<AutoGainReduction> GetAutoGainReduction()
    {
      return (await Module.GetAutoGainReduction()).CastEnumerationValue<AutoGainReduction>();
    }

    /// <summary>
    /// Sets the reduction level for automatic gain.
    /// </summary>
    /// <param name="value">The value.</param>
    public async Task SetAutoGainReduction(AutoGainReduction value)
    {
      // The module expects the lower-case enum member name.
      await Module.SetAutoGainReduction(Enum.GetName(typeof(AutoGainReduction), value).ToLower());
    }

    /// <summary>
    /// Saves the active configuration under a different name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="description">The description.</param>
    public async Task SaveActiveConfiguration(string name, string description)
    {
      await Module.SaveCurrentAudioConfiguration(new Data.AudioRoutingDescription() { Name = name, Description = description });
    }

    /// <summary>
    /// Gets the seats that should have disabled dynamics.
    /// </summary>
    public async Task<DelegateSeatsWithDisabledDynamicsModel> GetDelegateSeatsWithDisabledDynamics()
    {
      var delegateSeatsWithDisabledDynamics = await Module.GetDelegateSeatsWithDisabledDynamics();

      return new DelegateSeatsWithDisabledDynamicsModel()
      {
        Seats = delegateSeatsWithDisabledDynamics.Seat_ids,
        DisableDynamicsOfAllSeats = delegateSeatsWithDisabledDynamics.Disable_dynamics_of_all_seats
      };
    }

    /// <summary>
    /// Sets the seats that should have disabled dynamics.
    /// </summary>
    /// <param name="value">The value.</param>
    public Task SetDelegateSeatsWithDisabledDynamics(DelegateSeatsWithDisabledDynamicsModel value)
    {
      // The module call is not awaited, so the returned task completes before the module finishes,
      // and any failure from it is not seen here.
      Module.SetDelegateSeatsWithDisabledDynamics(new DelegateSeatsWithDisabledDynamics() { Seat_ids = value.Seats, Disable_dynamics_of_all_seats = value.DisableDynamicsOfAllSeats });
      return Task.CompletedTask;
    }

    public async Task SetSensitivityOffset(int seatNumber, int sensitivityOffset)
    {
      // The same offset is written to both entries of the two-element Sensoff array.
      await Module.SetAudioInputSensitivityOffset(new AudioInputSensitivityOffset() { Seat_id = seatNumber, Sensoff = new[] { sensitivityOffset, sensitivityOffset, } });
    }

    #endregion
  }
}
