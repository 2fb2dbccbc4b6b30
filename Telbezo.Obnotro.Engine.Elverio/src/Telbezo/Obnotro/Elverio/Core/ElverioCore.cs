// ElverioObnotroAdaptor imports this namespace; the engine uses no type from it.
namespace Telbezo.Obnotro.Elverio.Core
{
}
