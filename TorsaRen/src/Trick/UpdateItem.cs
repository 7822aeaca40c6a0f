/*
 * Holds the old and new value of one change, both settable.
 */
namespace TorsaRen.Trick
{
    public class UpdateItem<T>
    {
        public T oldValue { get; set; }
        public T newValue { get; set; }
        public UpdateItem()
        {
        }
    }
}
