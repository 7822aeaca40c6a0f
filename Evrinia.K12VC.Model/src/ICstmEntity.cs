/*
 * Read-only contract for entities that carry their own id and a customer id.
 */
namespace Evrinia.K12VC.Model
{
    public interface ICstmEntity
    {
        long AutoId { get; }
        long CustomerId { get; }
    }
}
