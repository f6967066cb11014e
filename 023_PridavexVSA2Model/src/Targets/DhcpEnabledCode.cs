namespace Pridavex.VSA2.Model.Targets {
    /// <summary>
    /// Values come from the agent.
    /// </summary>
    public enum DhcpEnabledCode {
        DataUnavailable = 0,
        Enabled = 1,
        Disabled = 2,
    }
}
