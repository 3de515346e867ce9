namespace Calvobex.GoogleMap.DisplaySettings
{
    public partial struct CalvobexColor
    {
        /// <summary>
        /// A colour from its alpha, red, green and blue channels.
        /// </summary>
        public CalvobexColor(byte alpha, byte red, byte green, byte blue)
        {
            this.alpha = alpha;
            this.red = red;
            this.green = green;
            this.blue = blue;
        }
    }
}
