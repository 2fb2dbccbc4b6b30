/*
 * Declares one asynchronous operation that adds a described document to a tab.
 */
using System.Threading.Tasks;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.S0.Features.DocumentsView;

public interface ITabsControl
{
    Task AddDocumentToTab(DocumentInfo documentInfo);
}
