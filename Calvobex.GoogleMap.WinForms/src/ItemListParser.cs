/// <summary>
/// Builds PageEntry items from a string by cutting it into three-character names, and copies one
/// item list into another by cloning each entry.
/// </summary>
internal static class ItemListParser
{
    internal static PageEntry CreateItem(string pin)
    {
        PageEntry point = null;
        if (string.IsNullOrEmpty(pin) || (pin.Length != 3)) return point;
        point = new() { Name = pin };
        return point;
    }

    internal static bool TryParseInto(string qrLink, ItemList pinCollection)
    {
        if (pinCollection == null) return false;
        pinCollection.ClearItems();
        // A null or empty string counts as success and leaves the target list empty.
        if (string.IsNullOrEmpty(qrLink) || (qrLink.Length <= 0)) return true;
        // The length must be a multiple of three: "abcdef" gives "abc" and "def", while seven
        // characters return false with the list already cleared.
        if ((qrLink.Length % 3) > 0) return false;
        int n = qrLink.Length / 3;
        for (int i = 0; i < n; i++)
        {
            PageEntry point = new() { Name = qrLink.Substring(i * 3, 3) };
            pinCollection.Items.Add(point);
        }
        return true;
    }

    internal static void CopyItems(ItemList source, ItemList destination)
    {
        if ((source == null) || (destination == null)) return;
        destination.ClearItems();
        foreach (var pointList in source.Items)
        {
            destination.Items.Add(pointList.Clone());
        }

    }
}
