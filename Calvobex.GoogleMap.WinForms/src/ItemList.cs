/*
 * Holds an ordered list of PageEntry items and reads or writes it as an Int32 count followed by
 * each entry's own binary encoding. Two lists are equal when their entries match in order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal class ItemList : SerializableBase
{
    internal List<PageEntry> Items { get; private set; }

    internal ItemList() => Items = new();

    internal void ClearItems()
    {
        Items.Clear();
    }

    internal override void Deserialize(BinaryReader reader)
    {
        // Clearing first makes reading replace the current items rather than append to them; a
        // count of zero leaves the list empty.
        ClearItems();
        int count = reader.ReadInt32();
        for (int n = 0; n < count; n++)
        {
            PageEntry point = new();
            point.Deserialize(reader);
            Items.Add(point);
        }
    }

    internal override void Serialize(BinaryWriter writer)
    {
        writer.Write(Items.Count);
        foreach (var polyLine in Items)
        {
            polyLine.Serialize(writer);
        }
    }

    public override bool Equals(object obj)
    {
        var otherPolyLines = obj as ItemList;
        if (otherPolyLines == null) return false;
        return Items.SequenceEqual(otherPolyLines.Items);
    }

    public override int GetHashCode()
    {
        return Items.GetHashCode();
    }

    public override string ToString()
    {
        if (Items.Count == 0) return "";
        StringBuilder retVal = new();
        foreach (var poly in Items)
        {
            // Entries are joined with no separator, so strings "ab" and "cd" give "abcd".
            retVal.Append(poly.ToString());
        }
        return retVal.ToString();
    }
}
