/*
 * A user control that wraps an owner-drawn ListBox of Rgba items and paints each row as a filled
 * colour square followed by the item's text. InitializeComponent sets variable owner drawing and
 * hooks the two handlers, so the list calls OnMeasureItem for each row's size and OnDrawItem to
 * paint it. Callers add, read and remove items by index through the wrapper methods.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Rectangle = System.Drawing.Rectangle;

#endregion

namespace GoogleMap.GoogleData.GUI;

/// <inheritdoc />
public class RgbaListBox : UserControl
{
    #region Constants

    /// <summary>
    /// Gap in pixels around the swatch and text; a row whose text measures 14 high becomes 18 high
    /// with a 14-pixel square.
    /// </summary>
    private const Int32 ItemPadding = 2;

    #endregion

    #region Variables

    private ListBox        listBox;
    private IContainer     components = null;

    #endregion

    #region Propeties

    /// <summary>
    /// Out-of-range values are ignored, so -1 cannot clear the selection through this setter.
    /// </summary>
    public Int32 SelectedIndex { set { if (value < 0 || value >= listBox.Items.Count) return; listBox.SelectedIndex = value; } get { return listBox.SelectedIndex; } }

    public Rgba SelectedItem => listBox.SelectedItem as Rgba;

    #endregion

    #region Cosntructor

    public RgbaListBox()
    {
        InitializeComponent();

        return;
    }

    #endregion

    #region Functions

    public void AddItem(Rgba rgba)
    {
        listBox.Items.Add(rgba);
    }

    public Rgba GetItem(Int32 index)
    {
        // Throws if the index is out of range.
        return (Rgba) listBox.Items[index];
    }

    public void RemoveItem(Int32 index)
    {
        listBox.Items.RemoveAt(index);

        return;
    }

    public void RemoveAllItems()
    {
        listBox.Items.Clear();

        return;
    }

    public Int32 GetItemCount()
    {
        return listBox.Items.Count;
    }

    #endregion

    #region Events

    private void OnMeasureItem(Object sender, MeasureItemEventArgs e)
    {
        var text = listBox.Items[e.Index].ToString();
        var size = e.Graphics.MeasureString(text, Font);

        // Padding is added above and below the measured text, so the swatch in OnDrawItem ends up
        // exactly the text height.
        e.ItemHeight = (Int32) size.Height + ItemPadding * 2;
        e.ItemWidth  = (Int32) size.Width;

        return;
    }

    private void OnDrawItem(Object sender, DrawItemEventArgs e)
    {
        var rgba    = (Rgba) listBox.Items[e.Index];
        var rgbaSts = rgba.ToString();
        // Row height minus both paddings, so the swatch is a square fitting inside the row.
        var sqrSize = e.Bounds.Height - ItemPadding * 2;

        e.DrawBackground();

        using (var rgbaBrs = new SolidBrush(rgba.ConverToColor()))
        {
            e.Graphics.FillRectangle(rgbaBrs, e.Bounds.Left + ItemPadding, e.Bounds.Top + ItemPadding, sqrSize, sqrSize);
        }

        // Selected rows use the highlight text brush to contrast with the background
        // DrawBackground painted.
        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
        {
            // Text starts after the left padding, the square and one more padding.
            e.Graphics.DrawString(rgbaSts, Font, SystemBrushes.HighlightText, e.Bounds.Left + ItemPadding * 2 + sqrSize,
                                  e.Bounds.Top + ItemPadding);
        }
        else
        {
            using (var frbBrs = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(rgbaSts, Font, frbBrs, e.Bounds.Left + ItemPadding * 2 + sqrSize, e.Bounds.Top + ItemPadding);
            }
        }
        
        e.DrawFocusRectangle();
    }

    #endregion

    #region Lifecycle

    protected override void Dispose(Boolean disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Windows generated code

    private void InitializeComponent()
    {
        // 
        // listBox
        // 
        this.listBox = new System.Windows.Forms.ListBox();
        this.SuspendLayout();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScaleDimensions = new System.Drawing.SizeF(4, 5);
        this.listBox.Location = new System.Drawing.Point(0, 0);
        this.listBox.Size = new System.Drawing.Size(166, 167);
        this.listBox.TabIndex = 1;
        this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.Size = new System.Drawing.Size(166, 167);
        this.Name = "";
        this.listBox.Name = "";
        this.listBox.FormattingEnabled = true;
        this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.listBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureItem);
        this.listBox.DrawItem    += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
        this.Controls.Add(this.listBox);
        this.ResumeLayout(false);
    }

    #endregion
}
