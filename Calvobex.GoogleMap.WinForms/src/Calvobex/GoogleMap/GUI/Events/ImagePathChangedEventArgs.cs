/*
 * Event data holding one image path, normalized on every assignment, including the one in the
 * constructor.
 */
namespace Calvobex.GoogleMap.GUI.Events
{
    public class ImagePathChangedEventArgs
    {
        private string _image_path;
        public string ImagePath
        {
            get => _image_path;
            set
            {
                // Null becomes an empty string, so ImagePath never returns null.
                _image_path = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        public ImagePathChangedEventArgs(string imagePath)
        {
            ImagePath = imagePath;
        }
    }
}
