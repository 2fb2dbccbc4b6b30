/*
 * Declares an asynchronous lookup that turns a token string into claims.
 */
using System.Security.Claims;
using System.Threading.Tasks;

namespace Telbezo.Obnotro.S0;

public interface ITokenHandler
{
    Task<Claim[]> Get(string tokenWithTenant);
}
