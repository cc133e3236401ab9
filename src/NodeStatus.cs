namespace VALRELIO.Runtime.Context
{
    /// <summary>
    /// The publishing state of a module tree node.
    /// </summary>
    public enum NodeStatus
    {
        NotPublished
    }
}
