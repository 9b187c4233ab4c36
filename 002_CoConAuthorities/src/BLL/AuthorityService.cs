/*
 * Carries out the authority endpoints against the database context and announces each successful
 * change through the application event publisher. Reads filter the Authority set and convert the
 * entities to AuthorityInfo. Writes convert incoming AuthorityData to the entity, store it, and
 * only then publish an event. Update, patch and single delete parse the string id as an integer
 * first, and a non-numeric id gives false rather than an error. Batch delete alone runs inside an
 * explicit transaction.
 */
using System.Collections.Generic;
using System.Linq;
using CoCon.Authorities.Events;
using CoCon.Framework.Database;
using CoCon.Framework.Database.Repositories.SQLScript;
using CoCon.Framework.Domain.AuthorityEntity;
using CoCon.Framework.Extensions;
using CoCon.Framework.Events.Application;
using System.Threading.Tasks;

namespace CoCon.Authorities.BLL
{
    public class AuthorityService
    {

        #region PrivateFields
        private readonly CoConDbContext _context;
        #endregion

        #region Properties

        protected IApplicationEventPublisher Publisher { get; private set; }

        #endregion
        #region Constructors

        public AuthorityService(CoConDbContext context, IApplicationEventPublisher publisher)
        {
            _context = context;
            Publisher = publisher;
        }

        /// <summary>
        /// Selects by the stored IsExpired flag, not by the time window;
        /// GetAllActiveAuthoritiesByTime uses the window.
        /// </summary>
        public async Task<List<AuthorityInfo>> GetAllActiveAuthorities()
        {
            var authorities = await _context.Authority.FindAllAsync(_ => _.IsExpired == false);
            return authorities.Translate<List<AuthorityInfo>>();
        }

        public async Task<List<AuthorityInfo>> GetAllActiveAuthoritiesByTime()
        {
            // Uses local DateTime.Now with the start inclusive and the end exclusive: a 09:00 to
            // 17:00 window matches at 09:00 but not at 17:00.
            var authorities = await _context.Authority.FindAllAsync(_ => _.StartTime <= System.DateTime.Now && _.EndTime > System.DateTime.Now);
            return authorities.Translate<List<AuthorityInfo>>();
        }

        public async Task<List<AuthorityInfo>> GetAllExpiredAuthorities()
        {
            var authorities = await _context.Authority.FindAllAsync(_ => _.IsExpired == true);
            return authorities.Translate<List<AuthorityInfo>>();
        }

        public async Task<bool> DeleteAuthorities(List<string> ids)
        {
            // A null or empty list returns false without opening a transaction.
            if(ids == null || !ids.Any())
            {
                return false;
            }
            else
            {
                using (var transaction = _context.BeginTransaction())
                {
                    try
                    {
                        // Publishing comes before Commit, so if Publish throws, the catch block
                        // rolls the deletion back and rethrows.
                        if (await _context.Authority.DeleteBatchAsync(ids, AuthoritySql.DeleteBatchByIDs, transaction))
                        {
                            await Publisher.Publish(new AuthoritiesDeleted(ids));
                            _context.Commit();
                            return true;
                        }
                        _context.Rollback();
                        return false;
                    }
                    catch
                    {
                        _context.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the request to an entity, inserts it with the insert script and returns the
        /// stored row as AuthorityInfo; the event is sent only when the insert returned a row.
        /// </summary>
        public async Task<AuthorityInfo> RegisterAuthority(AuthorityData authority)
        {
            var insertContent = authority.Translate<Authority>();

            string sqlContent = AuthoritySql.InsertAuthoritySql;
            Authority result = await _context.Authority.InsertAndReturnAsync(insertContent, sqlContent);

            AuthorityInfo mappedResult = result.Translate<AuthorityInfo>();
            if (result != null)
            {
                await Publisher.Publish(new AuthorityRegistered(mappedResult));
            }
            return mappedResult;
        }

        public async Task<AuthorityInfo> GetAuthorityById(string id)
        {
            var found = await _context.Authority.FindByIdAsync(id);
            return found.Translate<AuthorityInfo>();
        }

        public async Task<bool> UpdateAuthority(string id, AuthorityData updatedAuthority)
        {
            int authorityId;
            // A non-numeric id such as "12a" returns false before any database call.
            if (!int.TryParse(id, out authorityId))
                return false;

            var updateContent = updatedAuthority.Translate<Authority>();
            bool result = await _context.Authority.UpdateAsync(_ => _.Id == authorityId, updateContent);
            if (result)
            {
                // Reads the row back after the update, so the event carries the stored values
                // rather than the request body.
                var found = await _context.Authority.FindAsync(_ => _.Id == authorityId);
                await Publisher.Publish(new AuthorityUpdated(found.Id.ToString(), found.Translate<AuthorityData>()));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies a JSON Patch to the current stored state: the row is loaded, converted to
        /// AuthorityData, patched, converted back and written as a whole.
        /// </summary>
        public async Task<bool> PatchAuthority(string id, Microsoft.AspNetCore.JsonPatch.JsonPatchDocument<AuthorityData> patchData)
        {
            int authorityId;
            if (patchData == null || !int.TryParse(id, out authorityId))
                return false;

            var orginItem = await _context.Authority.FindAsync(_ => _.Id == authorityId);
            // An id with no stored row returns false, so the patch is never applied to empty data.
            if (orginItem == null)
                return false;
            var patchedDTo = orginItem.Translate<AuthorityData>();
            patchData.ApplyTo(patchedDTo);
            var patchedItem = patchedDTo.Translate<Authority>();

            var result = await _context.Authority.UpdateAsync(_ => _.Id == authorityId, patchedItem);

            if (result)
            {
                
                var found = await _context.Authority.FindAsync(_ => _.Id == authorityId);
                await Publisher.Publish(new AuthorityUpdated(found.Id.ToString(), found.Translate<AuthorityData>()));
                return true;
            }
            return false;
        }

        public async Task<bool> UnregisterAuthority(string id)
        {
            int authorityId;
            if (!int.TryParse(id, out authorityId))
                return false;

            var result = await _context.Authority.DeleteAsync(_ => _.Id == authorityId);
            if (result)
            {
                // The event carries the id string as received, not the parsed integer.
                await Publisher.Publish(new AuthorityDeleted(id));
            }
            return result;
        }

        #endregion
    }
}
