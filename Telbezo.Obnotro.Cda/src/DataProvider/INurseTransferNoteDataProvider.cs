/*
 * Async lookup of a nurse transfer note by two ids, possibly null.
 */
using System.Threading.Tasks;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.Cda.DataProvider
{
    public interface INurseTransferNoteDataProvider
    {
        Task<NurseTransferNote?> Get(int seniorId, int pflegerId);
    }
}
