using System;
using System.Linq;
using CoCon.Framework.Legacy;
using BelroVik.Synoptic.Application;
using SolnoRia.DataAccess;

namespace BelroVik.Synoptic.Infrastructure
{
    /// <summary>
    /// Provides a base class for legacy repositories.
    /// Using this base class allows the repository to share the database context with the
    /// <see cref="LegacyUnitOfWork"/> that is associated with it.
    /// </summary>
    public class LegacyRepositoryBase
    {
        private readonly LegacyUnitOfWork _unitOfWork;

        /// <summary>
        /// The accessor that is to retrieve configuration attributes for the application.
        /// </summary>
        protected readonly ISettingsProvider SettingsProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyRepositoryBase"/> class
        /// with the <see cref="IUnitOfWork"/> to use to save changes on the database context,
        /// and an <see cref="ISettingsProvider"/> to retrieve configuration attributes from.
        /// </summary>
        /// <param name="unitOfWork">The <see cref="IUnitOfWork"/> to use for saving changes on
        /// the database context.
        /// It is a <see cref="LegacyUnitOfWork"/> and is cast to a specific implementation.</param>
        /// <param name="settingsProvider">The <see cref="ISettingsProvider"/> to retrieve
        /// configuration attributes from, i.e., the shell.
        /// </param>
        protected LegacyRepositoryBase(IUnitOfWork unitOfWork, ISettingsProvider settingsProvider)
        {
            // The as-cast gives null for any other IUnitOfWork, and Context then throws
            // NullReferenceException on first use; the registration in SynopticModule supplies a
            // LegacyUnitOfWork.
            _unitOfWork = unitOfWork as LegacyUnitOfWork;
            SettingsProvider = settingsProvider;
        }

        /// <summary>
        /// Gets the context from the <see cref="LegacyUnitOfWork"/>.
        /// </summary>
        protected CoCoSEntities Context => _unitOfWork.Context;

        /// <summary>
        /// Gets the <see cref="Room"/> definition associated with this configuration.
        /// </summary>
        /// <returns>The current <see cref="Room"/> for this configuration.</returns>
        protected Room GetLegacyRoom()
        {
            // The room is found by the server GUID setting, so the repository only sees the room
            // for this server.
            var guidString = SettingsProvider.GetSetting("GUID");
            if (guidString == null)
            {
                // With no GUID setting a random Guid is used, which matches no room, so Single
                // below throws InvalidOperationException instead of returning some other room.
                guidString = Guid.NewGuid().ToString();
            }
            // A setting that is not a valid Guid string throws FormatException here.
            var serverGuid = new Guid(guidString);
            // Single requires exactly one room for this GUID; zero or several matching rooms throw
            // InvalidOperationException.
            return Context.RoomSet.Single(r => r.ServerGUID == serverGuid);
        }
    }
}
