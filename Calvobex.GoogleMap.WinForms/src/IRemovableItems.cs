/// <summary>
/// Removes one item by its index, or every item at once.
/// </summary>
internal interface IRemovableItems
{
    void Remove(int index);
    void RemoveAll();
}
