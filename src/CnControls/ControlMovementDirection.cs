namespace CnControls
{
    /// <summary>
    /// Specifies the controls there are allowed to move.
    /// </summary>
    [System.Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = 3,
    }
}
