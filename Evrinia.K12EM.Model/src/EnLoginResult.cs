/*
 * Groups a user, a service message and an EnEMTSMessage in one unmapped object.
 */
namespace Evrinia.K12EM.Model
{
    public class EnLoginResult
    {
        public EnEMUser User { get; set; }
        public EnServiceMessage ServiceMessage { get; set; }
        public EnEMTSMessage EvriniaMessage { get; set; }
    }
}
