namespace App.Model;

/// <summary>
/// Represents a single DOM difference.
/// </summary>
class DifferenceEntry
{
    readonly object oldValue;
    readonly object newValue;
    /// <summary>
    /// All fields are readonly, so an entry cannot change after construction.
    /// </summary>
    readonly App.Changes.NodeKind kind;
    readonly string path;

    /// <summary>
    /// Initializes a new instance of the <see cref="DifferenceEntry"/> class.
    /// </summary>
    /// <param name="kind">Kind of difference.</param>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    /// <param name="path">The path.</param>
    internal DifferenceEntry(App.Changes.NodeKind kind, object oldValue, object newValue, string path)
    {
        this.kind = kind;
        this.oldValue = oldValue;
        this.newValue = newValue;
        this.path = path;
    }

    /// <summary>
    /// The old value.
    /// </summary>
    public object OldValue() { return this.oldValue; }

    /// <summary>
    /// The new value.
    /// </summary>
    public object NewValue() { return this.newValue; }

    /// <summary>
    /// The <see cref="App.Changes.NodeKind"/>.
    /// </summary>
    public App.Changes.NodeKind Kind() { return this.kind; }

    /// <summary>
    /// The path.
    /// </summary>
    public string Path() { return this.path; }
}
