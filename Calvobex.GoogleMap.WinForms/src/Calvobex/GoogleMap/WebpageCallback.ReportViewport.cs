namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        /// <summary>
        /// Called from the page to raise a mouse click on the map.
        /// </summary>
        private void ReportViewportWithZoom(object a)
        {
            Map b = map;
            dynamic args = a;

            double x = args.googleInteropX;
            double y = args.googleInteropY;
            double width = args.googleInteropWidth;
            double height = args.googleInteropHeight;
            int index = args.googleInteropIndex;

            b.RaiseMouseClick(x, y, width, height, index);
        }

        /// <summary>
        /// Called from the page to raise a mouse over on the map.
        /// </summary>
        private void ReportViewport(object a)
        {
            Map b = map;
            dynamic args = a;

            double x = args.googleInteropX;
            double y = args.googleInteropY;
            double width = args.googleInteropWidth;
            double height = args.googleInteropHeight;

            b.RaiseMouseOver(x, y, width, height);
        }
    }
}
