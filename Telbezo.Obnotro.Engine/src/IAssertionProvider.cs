/*
 * Contract for obtaining a string assertion or an error for a session.
 */
using Obnotro.Ihe;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine
{
    public interface IAssertionProvider
    {
        Task<ValueOrError<string>> Get(SessionInfo session);
    }
}
