/*
 * Sends REST requests to the authorities API through the host's own HTTP client, with only the
 * domain and authority modules loaded. Requests with non-numeric ids or an empty batch answer the
 * text "false" without reaching the database. Reads fail at the SQL connection: as a 500 over
 * HTTP, and as a SqlException from the resolved service. A last test checks Translate between the
 * data, entity and info shapes.
 */
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CoCon.Authorities.BLL;
using CoCon.Framework.Database;
using CoCon.Framework.Domain.AuthorityEntity;
using CoCon.Framework.Extensions;
using CoCon.Tests;
using Xunit;

namespace CoCon.Authorities.Tests
{
    /// <summary>
    /// The authorities REST API over HTTP. Its database (SQL Server Dalvator_CoCoS) is not on
    /// these machines: what reads or writes rows ends at the connection.
    /// </summary>
    public class AuthoritiesTests
    {
        /// <summary>
        /// Each test starts its own host and disposes it with using.
        /// </summary>
        private static TestRoomService Start() => new TestRoomService(new DomainModule(), new AuthorityModule());

        /// <summary>
        /// Any HTTP method name can be sent; content is attached only when json is given, so a
        /// DELETE without json carries no body.
        /// </summary>
        private static async Task<HttpResponseMessage> Send(TestRoomService host, string method, string uri, string json = null)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), uri);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return await host.Http.SendAsync(request);
        }

        [Fact]
        public async Task ChangesToIdsThatAreNotNumbersAndEmptyBatches_AnswerFalseWithoutTheDatabase()
        {
            using (var host = Start())
            {
                // Each request uses the id "abc", which is not a number, or an empty array for the
                // batch delete; every one of them must answer with the body false.
                foreach (var response in new[]
                {
                    await Send(host, "PUT", "api/v2/authorities/abc", "{ delegateFromId: '1', delegateToId: '2' }"),
                    await Send(host, "PATCH", "api/v2/authorities/abc", "[ { op: 'replace', path: '/badgeNumber', value: '2' } ]"),
                    await Send(host, "DELETE", "api/v2/authorities/abc"),
                    await Send(host, "DELETE", "api/v2/authorities", "[]")
                })
                    Assert.Equal("false", await response.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task ReadingAuthorities_GoesToTheSqlServerDatabase()
        {
            using (var host = Start())
            {
                // Over HTTP, the database failure shows up as a 500; the service called directly
                // throws SqlException instead.
                Assert.Equal(HttpStatusCode.InternalServerError, (await Send(host, "GET", "api/v2/authorities/time")).StatusCode);
                await Assert.ThrowsAsync<SqlException>(() => host.Resolve<AuthorityService>().GetAllActiveAuthoritiesByTime());
            }
        }

        [Fact]
        public void Mapping_ParsesTheIdsOfTheRowAndTakesAnEmptyMeetingAsNone()
        {
            using (Start())
            {
                // The string ids "3" and "4" become integers, and an empty MeetingId becomes null
                // in both MeetingId and Meeting_Id.
                var row = new AuthorityData { DelegateFromId = "3", DelegateToId = "4", MeetingId = "" }.Translate<Authority>();
                // In the other direction, integer ids 9, 3 and 12 become the strings "9", "3" and
                // "12".
                var info = new Authority { Id = 9, UserFrom_Id = 3, MeetingId = 12 }.Translate<AuthorityInfo>();

                Assert.Equal(new[] { 3, 4 }, new[] { row.UserFrom_Id, row.UserTo_Id });
                Assert.Null(row.MeetingId);
                Assert.Null(row.Meeting_Id);
                Assert.Equal(new[] { "9", "3", "12" }, new[] { info.Id, info.DelegateFromId, info.MeetingId });
            }
        }
    }
}
