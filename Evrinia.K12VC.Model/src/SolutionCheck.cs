/*
 * Delegate type that runs a solution check and returns its SolutionCheckResult.
 */
namespace Evrinia.K12VC.Model
{
    public delegate SolutionCheckResult dlgSolutionCheck();
}
