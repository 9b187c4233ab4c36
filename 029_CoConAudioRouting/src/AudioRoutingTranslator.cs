/*
 * Converts audio routing data objects, as the module sends and receives them, into the service's
 * model objects and back again. CreateAudioRoutingConfigurationDto splits a configuration into
 * input groups, channels and output groups, and helpers map each input, output and node.
 * CreateAudioRoutingConfigurationDao rebuilds the data shape from a model. Type and state strings
 * are matched case-insensitively when read, and an unknown string throws InvalidCastException;
 * when writing, unmatched values fall back to a lowercased enum name or "off". The class keeps no
 * state, so one instance can serve every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoCon.AudioRouting.Data;
using CoCon.AudioRouting.Models;
using CoCon.Framework.Extensions;

namespace CoCon.AudioRouting
{
  /// <summary>
  /// Provides callable methods that transfer the dao classes used by the audio router module into dto classes that should be returned on service calls
  /// </summary>
  public class AudioRoutingTranslator
  {
    /// <summary>
    /// Creates an AudioRoutingConfiguration DTO from an AudioRoutingConfiguration DAO
    /// </summary>
    /// <param name="data">Audio routing configuration DAO</param>
    /// <returns>Audio routing configuration DTO</returns>
    public Models.AudioRoutingConfiguration CreateAudioRoutingConfigurationDto(Data.AudioRoutingConfiguration data)
    {
      // Each collection is built by a helper below; a null Inp_grps, Channels or Out_grps makes
      // the LINQ calls there throw ArgumentNullException.
      return new Models.AudioRoutingConfiguration
      {
        Id = data.Id,
        Name = data.Name,
        Description = data.Description,
        IsPredefined = data.Predefined,
        IsLocked = data.Locked,
        InputGroups = CreateInputGroups(data),
        Channels = CreateAudioRoutingChannels(data),
        OutputGroups = CreateOutputGroups(data),
        IsMultipleFloor = data.Multiple_floors,
        IsInterpreterFloor = data.Interpreter_floor,
      };
    }

    private List<AudioInputGroup> CreateInputGroups(Data.AudioRoutingConfiguration config)
    {
      var result = new List<AudioInputGroup>();
      // Every input in a group goes through GetAudioInput, the same public method the service uses
      // to list available inputs, so both paths number and type inputs alike.
      result.AddRange(
          config.Inp_grps.Select(
              g => new AudioInputGroup
              {
                Name = g.Name,
                Type = g.Type.CastEnumerationValue<AudioInputGroupType>(),
                Inputs = g.Inputs.Select(GetAudioInput).ToList()
              }));
      return result;
    }

    /// <summary>
    /// Gets the audio input.
    /// </summary>
    /// <param name="i">The i.</param>
    public AudioInput GetAudioInput(AudioRoutingInput i)
    {
      // The data side counts inputs from zero and the model from one, so Offset 0 becomes
      // InputNumber 1; CreateAudioRoutingConfigurationDao subtracts the one again.
      return new AudioInput()
      {
        NodeId = i.Seat_id,
        Gain = i.Gain,
        InputNumber = i.Offset + 1,
        InputType = GetAudioInputType(i.Type)
      };
    }

    private AudioInputType GetAudioInputType(string type)
    {
      // The string is lowercased first, so "Dante" and "dante" both match; any other value throws
      // InvalidCastException, which aborts translation of the whole configuration.
      switch (type.ToLower())
      {
        case "microphone":
          return AudioInputType.Microphone;
        case "dante":
          return AudioInputType.Dante;
        case "aux_bal":
          return AudioInputType.AuxBalanced;
        case "aux_unbal":
          return AudioInputType.AuxUnbalanced;
        case "sine":
          return AudioInputType.Sine;
        default:
          throw new InvalidCastException();
      }
    }


    private List<Models.Channel> CreateAudioRoutingChannels(Data.AudioRoutingConfiguration config)
    {
      var result = new List<Models.Channel>();
      // Only a channel whose name is exactly "NoAudio" (case-sensitive) is left out; each kept
      // channel passes its Out_grps value through unchanged and maps its nodes one by one.
      result.AddRange(
          config.Channels.Where(c => c.Name != "NoAudio")
              .Select(
                  c =>
                      new Models.Channel
                      {
                        Name = c.Name,
                        InputNodes = CreateAudioRoutingNodes(c.Nodes),
                        OutputGroups = c.Out_grps
                      }));
      return result;
    }

    private List<Models.AudioRoutingNode> CreateAudioRoutingNodes(List<Data.AudioRoutingNode> nodes)
    {
      return nodes.Select(CreateAudioRoutingNodeDto).ToList();
    }

    /// <summary>
    /// Creates the audio routing node dto.
    /// </summary>
    /// <param name="n">The n.</param>
    public Models.AudioRoutingNode CreateAudioRoutingNodeDto(Data.AudioRoutingNode n)
    {
      // Grp becomes AudioInputGroupName and Gain becomes MixValue; CreateAudioRoutingNodeDao maps
      // the same fields the other way.
      return new Models.AudioRoutingNode
      {
        AudioInputGroupName = n.Grp,
        IsLocked = n.Lock,
        MixValue = n.Gain,
        State = CreateAudioRoutingNodeState(n.State)
      };
    }

    private AudioRoutingNodeState CreateAudioRoutingNodeState(string s)
    {
      // Accepts only "off", "on" and "bu" in any case, and "bu" maps to Backup; this is the
      // inverse of CreateAudioRoutingNodeStateDao.
      switch (s.ToLower())
      {
        case "off":
          return AudioRoutingNodeState.Off;
        case "on":
          return AudioRoutingNodeState.On;
        case "bu":
          return AudioRoutingNodeState.Backup;
        default:
          throw new InvalidCastException();
      }
    }

    private List<AudioOutputGroup> CreateOutputGroups(Data.AudioRoutingConfiguration config)
    {
      var result = new List<AudioOutputGroup>();
      // Output groups of type "no_audio", in any case, are dropped. A model built here and sent
      // back through CreateAudioRoutingConfigurationDao therefore carries no such group.
      result.AddRange(config.Out_grps.Where(g => g.Type.ToLower() != "no_audio").Select(g => new AudioOutputGroup
      {
        Name = g.Name,
        Type = g.Type.CastEnumerationValue<AudioOutputGroupType>(),
        Outputs = g.Outputs.Select(GetAudioOutput).ToList()
      }));
      return result;
    }

    /// <summary>
    /// Gets the audio output.
    /// </summary>
    /// <param name="o">The o.</param>
    public AudioOutput GetAudioOutput(AudioRoutingOutput o)
    {
      // Outputs carry no gain in the model; the reverse mapping writes Gain 0. As with inputs,
      // Offset 2 becomes OutputNumber 3.
      return new AudioOutput()
      {
        NodeId = o.Seat_id,
        OutputNumber = o.Offset + 1,
        OutputType = GetAudioOutputType(o.Type)
      };
    }

    private AudioOutputType GetAudioOutputType(string type)
    {
      // Unlike inputs, outputs accept "speaker" and never "microphone" or "sine"; unknown strings
      // throw InvalidCastException.
      switch (type.ToLower())
      {
        case "speaker":
          return AudioOutputType.Speaker;
        case "dante":
          return AudioOutputType.Dante;
        case "aux_bal":
          return AudioOutputType.AuxBalanced;
        case "aux_unbal":
          return AudioOutputType.AuxUnbalanced;
        default:
          throw new InvalidCastException();
      }
    }

    /// <summary>
    /// Creates an AudioRoutingConfiguration DAO from an AudioRoutingConfiguration DTO
    /// </summary>
    /// <param name="configuration">Audio routing configuration DTO</param>
    /// <returns>Audio routing configuration DAO</returns>
    public Data.AudioRoutingConfiguration CreateAudioRoutingConfigurationDao(Models.AudioRoutingConfiguration configuration)
    {
      // Is_lang is derived from the channel name, which must start with "lang" in any case:
      // "Lang2" gives true and "Floor" gives false. Group types are written as lowercased enum
      // names, and every output's gain is written as 0.
      return new Data.AudioRoutingConfiguration
      {
        Id = configuration.Id,
        Name = configuration.Name,
        Description = configuration.Description,
        Inp_grps =
              configuration.InputGroups.Select(
                  g =>
                      new AudioRoutingInputGroup
                      {
                        Name = g.Name,
                        Type = Enum.GetName(typeof(AudioInputGroupType), g.Type).ToLower(),
                        Inputs = g.Inputs.Select(i => new AudioRoutingInput
                        {
                          Seat_id = i.NodeId,
                          Type = CreateAudioInputTypeDao(i.InputType),
                          Offset = i.InputNumber - 1,
                          Gain = i.Gain
                        }).ToList()
                      }).ToList(),
        Channels =
              configuration.Channels.Select(
                  c =>
                      new Data.Channel
                      {
                        Name = c.Name,
                        Nodes = c.InputNodes.Select(n => CreateAudioRoutingNodeDao(n)).ToList(),
                        Is_lang = c.Name.StartsWith("lang", true, System.Globalization.CultureInfo.InvariantCulture),
                        Out_grps = c.OutputGroups
                      }).ToList(),
        Out_grps =
              configuration.OutputGroups.Select(
                  g =>
                      new AudioRoutingOutputGroup
                      {
                        Name = g.Name,
                        Type = Enum.GetName(typeof(AudioOutputGroupType), g.Type).ToLower(),
                        Outputs = g.Outputs.Select(i => new AudioRoutingOutput
                        {
                          Seat_id = i.NodeId,
                          Type = CreateAudioOutputTypeDao(i.OutputType),
                          Offset = i.OutputNumber - 1,
                          Gain = 0
                        }).ToList()
                      }).ToList(),
        Locked = configuration.IsLocked,
        Predefined = configuration.IsPredefined,
        Multiple_floors = configuration.IsMultipleFloor,
        Interpreter_floor = configuration.IsInterpreterFloor,
      };
    }

    /// <summary>
    /// Shared by the channel mapping above and by the service, which wraps the result in a node
    /// specifier when it sets a single node's state.
    /// </summary>
    internal Data.AudioRoutingNode CreateAudioRoutingNodeDao(Models.AudioRoutingNode n)
    {
      return new Data.AudioRoutingNode
      {
        Grp = n.AudioInputGroupName,
        Lock = n.IsLocked,
        Gain = n.MixValue,
        State = CreateAudioRoutingNodeStateDao(n.State)
      };
    }

    private string CreateAudioRoutingNodeStateDao(AudioRoutingNodeState state)
    {
      // Values outside the three known states become "off" instead of throwing, unlike the reading
      // direction.
      switch (state)
      {
        case AudioRoutingNodeState.On:
          return "on";
        case AudioRoutingNodeState.Off:
          return "off";
        case AudioRoutingNodeState.Backup:
          return "bu";
        default:
          return "off";
      }
    }

    /// <summary>
    /// Only the auxiliary cases need fixed strings, because lowercasing AuxBalanced would give
    /// "auxbalanced" rather than "aux_bal". Speaker becomes "speaker" and Dante "dante", which is
    /// what GetAudioOutputType accepts.
    /// </summary>
    private string CreateAudioOutputTypeDao(AudioOutputType type)
    {
      switch (type)
      {
        case AudioOutputType.AuxBalanced:
          return "aux_bal";
        case AudioOutputType.AuxUnbalanced:
          return "aux_unbal";
        default:
          return Enum.GetName(typeof(AudioOutputType), type).ToLower();
      }
    }

    /// <summary>
    /// Same scheme as for outputs: Microphone, Dante and Sine lowercase to strings
    /// GetAudioInputType accepts, and the two auxiliary types need explicit strings.
    /// </summary>
    private string CreateAudioInputTypeDao(AudioInputType type)
    {
      switch (type)
      {
        case AudioInputType.AuxBalanced:
          return "aux_bal";
        case AudioInputType.AuxUnbalanced:
          return "aux_unbal";

        default:
          return Enum.GetName(typeof(AudioInputType), type).ToLower();
      }
    }
  }
}
