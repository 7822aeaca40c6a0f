/*
 * A plain holder pairing message text with a URL, with no ORM attributes.
 */
namespace Evrinia.K12EM.Model
{
    public class EnServiceMessage
    {
        public string Content { get; set; }
        public string URL { get; set; }
    }
}
