/*
 * Contract that runs a CQContainer asynchronously and returns a CQResultContainer.
 */
using Telbezo.Obnotro.Messages;

namespace Telbezo.Obnotro.Services
{
    public interface ICQServiceEngine
    {

        public Task<CQResultContainer> Execute(CQContainer container);
      
    }

  
}
