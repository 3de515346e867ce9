/*
 * Internal option enums, most stored as bytes, all with explicit numbers so values stay fixed if
 * members are moved.
 */
using System;

internal enum PacketKindOption : byte
{
    Empty = 0,
    Partial = 1,
    Complete = 2,
}

internal enum ChunkTypeOption : byte
{
    Start = 0,
    Middle = 1,
    End = 2,
}

internal enum ToggleOption : byte
{
    Off = 0,
    On = 1,
}

internal enum PaletteOption : byte
{
    Red = 0,
    Orange = 1,
    Yellow = 2,
    Green = 3,
    Cyan = 4,
    Blue = 5,
    Violet = 6,
    Pink = 7,
    Brown = 8,
    Gray = 9,
    Black = 10,
    White = 11,
    Silver = 12,
    Gold = 13,
}

internal enum OrientationOption : byte
{
    Top = 0,
    Right = 1,
    Bottom = 2,
    Left = 3,
}

internal enum GridSizeOption : byte
{
    Tiny = 0,
    Small = 1,
    Medium = 2,
    Large = 3,
    Huge = 4,
    Giant = 5,
}

internal enum CompressionOption : byte
{
    Store = 0,
    Deflate = 1,
    Bzip2 = 2,
    Lzma = 3,
}

internal enum ResultKindOption
{
    Unknown = 0,
    Integer = 1,
    Text = 2,
    Binary = 3,
}

/// <summary>
/// Starts at one, so a default or zero value matches no named member.
/// </summary>
internal enum SortOrderOption
{
    Ascending = 1,
    Descending = 2,
}

/// <summary>
/// The low three bits hold bold, italic and underline, so value &amp; Mask picks them out; Strike,
/// Overline, Hidden and Locked sit above, leaving 8 unused. Example: Bold | Strike is 17, and 17
/// &amp; Mask gives 1, Bold.
/// </summary>
[Flags]
internal enum StyleFlagOption
{
    Mask = 7,
    None = 0,
    Bold = 1,
    Italic = 2,
    BoldItalic = 3,
    Underline = 4,
    BoldUnderline = 5,
    ItalicUnderline = 6,
    Strike = 16,
    Overline = 32,
    Hidden = 64,
    Locked = 128,
}

internal enum EventCodeOption : byte
{
    None = 0,
    Click = 1,
    DoubleClick = 2,
    MouseDown = 3,
    MouseUp = 4,
    MouseMove = 5,
    KeyDown = 6,
    KeyUp = 7,
    KeyPress = 8,
    Focus = 9,
    Blur = 10,
    Load = 11,
    Unload = 12,
    Resize = 13,
    Scroll = 14,
    Change = 15,
    Submit = 16,
}

/// <summary>
/// Each value is a power of two, so values combine with |, such as Read | Write giving 3.
/// </summary>
internal enum ModeFlagOption
{
    None = 0,
    Read = 1,
    Write = 2,
    Execute = 4,
}

internal enum LevelOption
{
    Lowest = 0,
    Low = 1,
    Medium = 2,
    High = 3,
    Highest = 4,
}
