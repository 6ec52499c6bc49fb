/// <summary>
/// Plain value type holding a key, its value and an integer Order.
/// </summary>
internal struct KeyValueEntry
{
    public string Key;
    public string Value;
    public int Order;

    public KeyValueEntry(string key, string value, int order)
    {
        Key = key;
        Value = value;
        Order = order;
    }
}
