/*
 * Week parity of a time: every week by default, or odd or even weeks.
 */
namespace Evrinia.K12VC.Model
{
    public enum TimeOddEven { EveryWeek = default(int), OddWeek, EvenWeek }
}
