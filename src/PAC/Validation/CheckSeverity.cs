namespace PAC.Validation
{
  /// <summary>
  /// The outcome of a check, a check set or a single issue.
  /// </summary>
  internal enum CheckSeverity
  {
    None,
    Passed,
    Warned,
    Failed,
    Failed_Filtered,
    Incomplete,
    Missing,
    NotApplicable,
    Terminated
  }
}
