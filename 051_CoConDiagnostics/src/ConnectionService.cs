/*
 * Turns the connection module's Connected and Disconnected notifications into
 * CentralUnitConnectionChanged application events, and answers status and room-name queries. The
 * constructor subscribes both handlers, so events flow from the module into the publisher for as
 * long as this instance exists. The _connected flag lets a disconnect be published once per
 * preceding connect, while every connect is published.
 */
using CoCon.Diagnostics.Events;
using CoCon.Diagnostics.Models;
using CoCon.Framework.Connection;
using CoCon.Framework.Events.Application;
using CoCon.Legacy.RoomInitialization;
using BelroVik.Synoptic.Domain;
using System;
using System.ServiceModel;

namespace CoCon.Diagnostics;

public class ConnectionService : IConnectionService
{
    private readonly ConnectionErsModule _connectionModule;
    private readonly IRoomSynopticRepository _repository;
    private readonly IApplicationEventPublisher _publisher;
    private readonly IRoomInitializationService _roomInitializationService;
    /// <summary>
    /// Set by each connect and cleared by the first following disconnect, so a disconnect before
    /// any connect, or a repeated one, publishes nothing.
    /// </summary>
    private bool _connected;

    public ConnectionService(ConnectionErsModule connectionModule, IRoomSynopticRepository repository, IApplicationEventPublisher publisher,
        IRoomInitializationService roomInitializationService)
    {
        _connectionModule = connectionModule;
        _repository = repository;
        _publisher = publisher;
        _roomInitializationService = roomInitializationService;

        _connectionModule.Connected += ErsClient_Connected;
        _connectionModule.Disconnected += ErsClient_Disconnected;
    }

    private void ErsClient_Connected(object sender, EventArgs e)
    {
        _connected = true;
        _publisher.Publish(new CentralUnitConnectionChanged(true));
    }

    private void ErsClient_Disconnected(object sender, EventArgs e)
    {
        if (_connected)
        {
            _publisher.Publish(new CentralUnitConnectionChanged(false));
            _connected = false;
        }
    }

    /// <summary>
    /// IsDatabaseConnected is always reported as true, and central unit state is read live from the
    /// module rather than from _connected.
    /// </summary>
    public SystemStatus GetSystemStatus()
        => new SystemStatus
        {
            IsCentralUnitConnected = _connectionModule?.IsConnected ?? false,
            IsDatabaseConnected = true,
            IsSystemReady = _roomInitializationService.IsServiceReady
        };

    public string GetRoomName()
    {
        return _repository.GetRoomName();
    }
}
