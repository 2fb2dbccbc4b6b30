/*
 * Contract that resolves a Person from a session and ssn, or returns an error.
 */
using Obnotro.Ihe;
using Obnotro.Ihe.Pdq.Model;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine
{
    public interface IPdqPersonProvider
    {
        Task<ValueOrError<Person>> Get(SessionInfo session, string ssn);
    }
}
