namespace LinkChecks
{
    /// <summary>
    /// The prefix of the link checks' Ids.
    /// </summary>
    static class Constants
    {
        internal const string CheckIdPrefix = nameof(LinkChecks) + "-";
    }
}
