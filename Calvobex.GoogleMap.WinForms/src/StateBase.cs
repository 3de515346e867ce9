/*
 * Base state record with a kind, tag, title, label, time range, index and two collections, all
 * hidden from debugger variable windows. The constructor binds the parent and creates empty
 * collections, and the hash combines every field.
 */
using System;
using System.Diagnostics;

internal abstract partial class StateBase : SerializableBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal OrientationOption Parent { get; private set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal byte Kind { get; set; } = (byte) 0;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal short Tag { get; set; } = (short) 0;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal string Title { get; set; } = string.Empty;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal string Label { get; set; } = string.Empty;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal DateTime StartTime { get; set; } = new DateTime();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal DateTime EndTime { get; set; } = new DateTime();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
     internal int Index { get; set; } = 0;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal ItemList Details { get; private set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal MarkerCodeList Info { get; private set; }

    /// <summary>
    /// Parent, Details and Info have private setters, so outside this constructor they can only be
    /// assigned within StateBase itself.
    /// </summary>
    protected StateBase(OrientationOption parent)
    {
      this.Parent = parent;
      
      this.Details = new ItemList();
      
      this.Info = new MarkerCodeList();
      
      // This runs after the property initializer, so a new state starts with Index -1 rather than
      // 0.
      this.Index = -1;
    }

    public override int GetHashCode()
    {
      // Parent must be non-null here because its GetHashCode is called directly, and all field
      // hashes are combined with XOR.
      OrientationOption parent = this.Parent;

      int num = parent.GetHashCode() ^ this.Kind.GetHashCode() ^ this.Tag.GetHashCode() ^ this.Title.GetHashCode() ^ this.Label.GetHashCode() ^ this.StartTime.GetHashCode() ^ this.EndTime.GetHashCode() ^ this.Index.GetHashCode() ^ this.Details.GetHashCode() ^ this.Info.GetHashCode();
      return num;
    }
}
