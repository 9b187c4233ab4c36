using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using CoCon.Framework.Extensions;
using Microsoft.AspNetCore.JsonPatch;
using Swashbuckle.Swagger.Annotations;
using Microsoft.Web.Http;
using CoCon.Authorities.BLL;

namespace CoCon.Authorities
{
    /// <summary>
    /// Routes are versioned, e.g. api/v2.0/authorities/time.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/authorities")]
    [SwaggerResponse(System.Net.HttpStatusCode.BadRequest,
     Description = "An invalid or missing input parameter will result in a bad request")]
    public class AuthoritiesController : ApiController
    {
        private readonly AuthorityService _authorityService;

        public AuthoritiesController(AuthorityService authorityService)
        {
            _authorityService = authorityService;
        }
        
        /// <summary>
        /// Get all active authorities
        /// </summary>
        [HttpGet]
        [Route("")]
        public async Task<List<AuthorityInfo>> GetAllActiveAuthorities()
        {
            return await _authorityService.GetAllActiveAuthorities();
        }

        /// <summary>
        /// Get all authorities that are valid at the current time
        /// </summary>
        [HttpGet]
        [Route("time")]
        public async Task<List<AuthorityInfo>> GetAllActiveAuthoritiesByTime()
        {
            return await _authorityService.GetAllActiveAuthoritiesByTime();
        }

        /// <summary>
        /// Get all expired authorities
        /// </summary>
        [HttpGet]
        [Route("expired")]
        public async Task<List<AuthorityInfo>> GetAllExpiredAuthorities()
        {
            return await _authorityService.GetAllExpiredAuthorities();
        }

        /// <summary>
        /// Delete authorities by a list of Ids
        /// </summary>
        /// <param name="ids">List of Ids</param>
        [HttpDelete]
        [Route("")]
        public async Task<bool> DeleteAuthorities([FromBody] List<string> ids)
        {
            return await _authorityService.DeleteAuthorities(ids);
        }

        /// <summary>
        /// Create a new Authority
        /// </summary>
        [HttpPost]
        [Route("")]
        public async Task<AuthorityInfo> RegisterAuthority([FromBody]AuthorityData authority)
        {
            return await _authorityService.RegisterAuthority(authority);
        }

        /// <summary>
        /// Retrieve an Authority by its Id.
        /// </summary>
        /// <param name="id">The Id of the Authority stored</param>
        [HttpGet]
        [Route("{id}")]
        public async Task<AuthorityInfo> GetAuthorityById(string id)
        {
            return await _authorityService.GetAuthorityById(id);
        }

        /// <summary>
        /// Replace an Authority
        /// </summary>
        /// <param name="id">Authority ID.</param>
        /// <param name="updatedAuthority">Provide updated authority</param>
        [HttpPut]
        [Route("{id}")]
        public async Task<bool> UpdateAuthority(string id, [FromBody]AuthorityData updatedAuthority)
        {
            return await _authorityService.UpdateAuthority(id, updatedAuthority);
        }

        /// <summary>
        /// Patch an Authority
        /// </summary>
        [HttpPatch]
        [Route("{id}")]
        public async Task<bool> PatchAuthority(string id, [FromBody]JsonPatchDocument<AuthorityData> patchData)
        {
            return await _authorityService.PatchAuthority(id,patchData);
        }

        /// <summary>
        /// Delete an Authority.
        /// </summary>
        /// <param name="id">The Id of the Authority stored</param>
        [HttpDelete]
        [Route("{id}")]
        public async Task<bool> UnregisterAuthority(string id)
        {
            return await _authorityService.UnregisterAuthority(id);
        }
    }
}
