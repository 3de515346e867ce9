// Stand-in for Syncfusion's WPF ribbon (Syncfusion.Windows.Tools.Controls): plain WPF controls that
// lay out tabs, bars and buttons so that every button can be seen and clicked.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]

namespace Syncfusion.Windows.Tools.Controls
{
    public enum SizeForm { Large, Small, ExtraSmall }

    public class RibbonWindow : Window
    {
    }

    public class Ribbon : TabControl
    {
    }

    [ContentProperty(nameof(Bars))]
    public class RibbonTab : TabItem
    {
        private readonly StackPanel barsPanel = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonTab()
        {
            Content = barsPanel;
        }

        public UIElementCollection Bars => barsPanel.Children;

        public string Caption
        {
            get => Header as string;
            set => Header = value;
        }

        public bool IsChecked
        {
            get => IsSelected;
            set => IsSelected = value;
        }
    }

    public class RibbonBar : HeaderedItemsControl
    {
        public RibbonBar()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)) { });
            ItemsPanel.VisualTree.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
        }
    }

    public class RibbonButton : Button
    {
        public string Label
        {
            get => Content as string;
            set => Content = value;
        }

        /// <summary>
        /// SizeForm is stored but never read, so every button looks the same. In Syncfusion it
        /// switches the button between its large, small and extra-small layouts.
        /// </summary>
        public SizeForm SizeForm { get; set; } = SizeForm.Large;
    }
}
