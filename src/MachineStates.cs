/// <summary>
/// Two machine states, MS_IDLE and MS_MOVE, with values 0 and 1.
/// </summary>
public enum MachineStates
{
    MS_IDLE,
    MS_MOVE
}
