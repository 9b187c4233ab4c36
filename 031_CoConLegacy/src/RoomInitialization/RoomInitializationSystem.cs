/*
 * Acts as the plugin host that copies the room's units from the plugin into storage and
 * republishes unit and volume callbacks as application events. When the plugin calls Connected,
 * UpdateRoom runs at once if the connection module is connected; otherwise a flag defers it to the
 * module's Connected event. UpdateRoom passes GetUnitsFromCu's list to the legacy unit repository
 * and refreshes the master synoptic within one InUnitOfWork call. It then marks the service ready
 * even if that failed, and a disconnect clears readiness again. Unit queries and volume calls go
 * straight to the plugin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia;
using BelroVik.Synoptic.Application;
using BelroVik.Synoptic.Domain;
using SolnoRia.SystemRouter;
using SolnoRia.DataAccess;
using Newtonsoft.Json;
using CoCon.RoomManagement.Models;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Connection;
using CoCon.RoomManagement.Events;
using UnitCapability = CoCon.RoomManagement.Models.UnitCapability;
using ConnectionStatus = CoCon.RoomManagement.Models.ConnectionStatus;
using Unit = CoCon.RoomManagement.Models.Unit;
using Common.Logging;
using Autofac;
using System.Threading.Tasks;

namespace CoCon.Legacy.RoomInitialization
{
  public class RoomInitializationSystem : SystemBase, IRoomInitializationService
  {
    private readonly ILog _log;
    private const string ConfigName = "CoCon configuration";
    /// <summary>
    /// Set when Connected arrives before the connection module is up; ConnectionModuleOnConnected
    /// consumes it.
    /// </summary>
    private bool shouldUpdateRoom = false;
    protected ILegacyUnitRepository LegacyUnitRepository;
    protected IRoomSynopticRepository LegacyRoomSynopticRepository;
    protected IApplicationEventPublisher Publisher { get; private set; }
    protected ConnectionErsModule ConnectionModule;
    protected IContainer Container;
    /// <summary>
    /// Stays false until an UpdateRoom attempt finishes, successful or not, and becomes false again
    /// after each disconnect.
    /// </summary>
    public bool IsServiceReady { get; private set; }

    public RoomInitializationSystem(IRoomSynopticRepository legacyRoomSynopticRepository,
     ILegacyUnitRepository legacyUnitRepository, ICommPlugin plugin,
     IApplicationEventPublisher publisher,
     ConnectionErsModule connectionModule, IUnitOfWork unitOfWork, ILog log, IContainer container) : base(plugin, unitOfWork, log)
    {
      LegacyRoomSynopticRepository = legacyRoomSynopticRepository;
      LegacyUnitRepository = legacyUnitRepository;
      Publisher = publisher;
      ConnectionModule = connectionModule;
      this.ConnectionModule.Connected += ConnectionModuleOnConnected;
      this.ConnectionModule.Disconnected += ConnectionModule_Disconnected;
      _log = log;
      Container = container;
    }

    private void ConnectionModule_Disconnected(object sender, EventArgs e)
    {
      IsServiceReady = false;
    }

    private void ConnectionModuleOnConnected(object sender, EventArgs eventArgs)
    {
      if (this.shouldUpdateRoom)
      {
        this.UpdateRoom();
        // UpdateRoom catches its own exceptions, so the flag is cleared here even when syncing
        // failed.
        this.shouldUpdateRoom = false;
      }
    }

    public ICollection<Unit> GetUnits()
    {
      List<Unit> returnValue;
      // Maps units from the plug-in into room models; anything other than OFFLINE counts as
      // connected.
      returnValue = Plugin.GetUnits().Select(unit => new Unit
      {
        Id = unit.SystemUnitId,
        Type = unit.Properties.unitTypeInfo,
        Serial = unit.Properties.serialNumber,
        Capabilities = CreateUnitCapabilities(unit.Properties.capabilities),
        ConnectionStatus = unit.Status == UnitState.OFFLINE ? ConnectionStatus.Offline : ConnectionStatus.Online
      }).ToList();
      return returnValue;
    }

    public override void UnitUpdated(UnitDetail data)
    {
      _log.Info($"UnitStateChanged: {data.Status}, unitId: {data.SystemUnitId}");

      // Unlike GetUnits, only ONLINE maps to Online here, so every other state is published as
      // Offline, and Capabilities is left unset.
      Publisher.Publish(new UnitStateChanged
      {
        Unit = new Unit
        {
          Id = data.SystemUnitId,
          Type = data.Properties.unitTypeInfo,
          Serial = data.Properties.serialNumber,
          ConnectionStatus = data.Status == UnitState.ONLINE ? ConnectionStatus.Online : ConnectionStatus.Offline
        }
      });
    }

    public override void CurrentVolumeUpdated(int volume)
    {
      Publisher.Publish(new LoudSpeakerVolumeChanged(volume));
    }


    /// <summary>
    /// Turns plugin capability flags into room-model capabilities in the order of the checks.
    /// MicrophoneOn or AllowOnOffSwitching adds OperatingDevice only once. Example: Discussion plus
    /// KeyAS gives AllowDiscussion, then AS.
    /// </summary>
    private ICollection<UnitCapability> CreateUnitCapabilities(UnitCapabilities capabilities)
    {
      var returnValue = new List<UnitCapability>();

      if (capabilities.HasFlag(UnitCapabilities.Discussion)) { returnValue.Add(UnitCapability.AllowDiscussion); }
      if (capabilities.HasFlag(UnitCapabilities.VerifyPersonalData)) { returnValue.Add(UnitCapability.VerifyPersonalData); }
      if (capabilities.HasFlag(UnitCapabilities.intercommCapability)) { returnValue.Add(UnitCapability.AllowIntercom); }
      if (capabilities.HasFlag(UnitCapabilities.Lis)) { returnValue.Add(UnitCapability.Lis); }
      if (capabilities.HasFlag(UnitCapabilities.KeyAS)) { returnValue.Add(UnitCapability.AS); }
      if (capabilities.HasFlag(UnitCapabilities.KeyPF)) { returnValue.Add(UnitCapability.PF); }
      if (capabilities.HasFlag(UnitCapabilities.Wap)) { returnValue.Add(UnitCapability.Wap); }
      if (capabilities.HasFlag(UnitCapabilities.MicrophoneOn) || capabilities.HasFlag(UnitCapabilities.AllowOnOffSwitching)) { returnValue.Add(UnitCapability.OperatingDevice); }
      if (capabilities.HasFlag(UnitCapabilities.HasPushToSpeak)) { returnValue.Add(UnitCapability.PushToSpeak); }
      if (capabilities.HasFlag(UnitCapabilities.Diareq)) { returnValue.Add(UnitCapability.IntegratedRequest); }

      return returnValue;
    }

    public async Task<int> GetLoudSpeakerVolume()
    {
      // Runs the plugin's synchronous call on the thread pool so the caller's thread is not
      // blocked while the call waits.
      return await Task.Run(() => Plugin.GetVolumeFromCu());
    }
    public async Task SetLoudSpeakerVolume(int volume)
    {
      await Task.Run(() => Plugin.NotifyCurrentVolumeToCd(volume));
    }

    public override void Connected()
    {
      // Syncs the room only when the connection module is also connected; otherwise the sync waits
      // for the module's Connected event.
      if (ConnectionModule.IsConnected)
      {
        UpdateRoom();
      }
      else
      {
        shouldUpdateRoom = true;
      }
    }

    private void UpdateRoom()
    {
      List<SolnoRia.DataAccess.Unit> units;
      // An unreachable endpoint is logged as a warning and any other failure as an error; neither
      // is rethrown, so callers of UpdateRoom never see them.
      try
      {
        _log.Info("Units synchronizing");
        units = Plugin.GetUnitsFromCu(false);
        _log.Info(JsonConvert.SerializeObject(units) ?? "");

        // The repository update and the synoptic refresh share one InUnitOfWork call.
        InUnitOfWork(() =>
        {
          LegacyUnitRepository.Update(units);

          // Update the master synoptic view
          LegacyRoomSynopticRepository.UpdateMasterSynoptic();
        });

        _log.Info("Units synchronized");

      }
      catch (System.ServiceModel.EndpointNotFoundException e)
      {
        _log.Warn(e.Message ?? "");
      }
      catch (Exception e)
      {
        _log.Error(e);
      }
      finally
      {
        // Runs after success or failure, so readiness means an attempt has finished, not that the
        // units were stored.
        IsServiceReady = true;
      }
    }
  }
}
