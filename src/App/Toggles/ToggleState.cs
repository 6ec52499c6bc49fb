namespace App.Toggles;


/// <summary>
/// A plain on/off flag that starts disabled, since a bool field defaults to false.
/// </summary>
class ToggleState
{
    bool enabled;

    /// <summary>
    /// Gets a value indicating whether the state is enabled.
    /// </summary>
    public bool GetEnabled()
    {
        return this.enabled;
    }

    /// <summary>
    /// Sets a value indicating whether the state is enabled.
    /// </summary>
    public void SetEnabled(bool enabled)
    {
        this.enabled = enabled;
    }
}
