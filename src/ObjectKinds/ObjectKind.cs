namespace ObjectKinds
{
    /// <summary>
    /// The kind of action an ActionWrappers.ElementWrapper wraps. Callers spell the URI kind in two
    /// ways; the second is an alias.
    /// </summary>
    internal enum ObjectKind
    {
        GoTo,
        GoToR,
        Launch,
        URI,
        Uri = URI
    }
}
