/*
 * WCF implementation of the room synoptic contract. Each operation calls the repository inside
 * InUnitOfWork, so every call is serialized on the shared unit of work and is committed or rolled
 * back as a whole. Results are converted between domain and model types with Translate.
 * UpdateMasterSynoptic also notifies a separately resolved service once its own unit of work has
 * committed.
 */
using Autofac;
using AutoMapper;
using SolnoRia.ClientFramework.Service;
using CoCon.Framework.Extensions;
using BelroVik.Synoptic.Domain;
using BelroVik.Synoptic.Models;
using Common.Logging;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Models = BelroVik.Synoptic.Models;

namespace BelroVik.Synoptic.Application
{
    [ServiceBehavior]
    public class RoomSynopticService : ApplicationServiceWithUnitOfWork, IRoomSynopticService
    {
        private IContainer _container;

        protected IRoomSynopticRepository Repository { get; private set; }

        /// <summary>
        /// This is resolved from the container on every access rather than injected, so the service
        /// is looked up only when UpdateRoom is called.
        /// </summary>
        private ICoCoSService _coCoSService => _container.Resolve<ICoCoSService>();

        public RoomSynopticService(IRoomSynopticRepository repository, IUnitOfWork unitOfWork, ILog log, IContainer container)
            : base(unitOfWork, log)
        {
            Repository = repository;
            _container = container;
        }

        public ICollection<Models.RoomSynoptic> GetAllRoomSynoptics()
        {
            return InUnitOfWork(() =>
            {
                // ToList runs the query inside the unit of work, and translation then works on the
                // loaded objects in memory rather than going through the query provider.
                return Repository.Query.ToList().Select(s => s.Translate<Models.RoomSynoptic>()).ToList();
            });
        }

        public Models.RoomSynoptic CreateRoomSynoptic(string name)
        {
            return InUnitOfWork(() =>
            {
                var synoptic = new Domain.RoomSynoptic(name);

                return Repository.Add(synoptic).Translate<Models.RoomSynoptic>();
            });
        }

        public Models.RoomSynoptic RenameRoomSynoptic(int id, string name)
        {
            return InUnitOfWork(() =>
            {
                var synoptic = Repository.Get(id);

                synoptic.Rename(name);

                return Repository.Update(synoptic).Translate<Models.RoomSynoptic>();
            });
        }

        public Models.RoomSynoptic SaveRoomSynoptic(Models.RoomSynoptic synoptic)
        {
            // Id 0 marks an unsaved synoptic. It is added first to obtain an id, the id is copied
            // onto the incoming model, and then the full model is written with Update. Both steps
            // run in one unit of work, so they commit or roll back together.
            if (synoptic.Id == 0)
            {
                return InUnitOfWork(() =>
                {
                    var addedSynoptic = Repository.Add(synoptic.Translate<Domain.RoomSynoptic>()).Translate<Models.RoomSynoptic>();

                    synoptic.Id = addedSynoptic.Id;

                    return Repository.Update(synoptic.Translate<Domain.RoomSynoptic>()).Translate<Models.RoomSynoptic>();
                });
            }
            else
            {
                return InUnitOfWork(() =>
                {
                    return Repository.Update(synoptic.Translate<Domain.RoomSynoptic>()).Translate<Models.RoomSynoptic>();
                });
            }
        }

        public void RemoveRoomSynoptic(int id)
        {
            InUnitOfWork(() =>
            {
                Repository.Delete(id);
            });
        }

        public Models.RoomSynoptic GetRoomSynoptic(int id)
        {
            return InUnitOfWork(() =>
            {
                return Repository.Get(id).Translate<Models.RoomSynoptic>();
            });
        }

        public void UpdateMasterSynoptic()
        {
            InUnitOfWork(() =>
            {
                Repository.UpdateMasterSynoptic();
            });

            // The room update runs on a background task after the commit and is not awaited, so
            // this call returns without waiting for it.
            Task.Factory.StartNew(() =>
            {
                _coCoSService.UpdateRoom();
            });
        }
    }
}
