/*
 * Lifecycle states of an IP switch, numbered one to four.
 */
namespace Dalledor.Software.IPSwitch
{
    public enum IPSwitchStates
    {
        Starting = 1,
        Started = 2,
        Stopping = 3,
        Stopped = 4,
    }
}
