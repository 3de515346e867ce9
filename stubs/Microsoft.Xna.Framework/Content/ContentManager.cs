// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Content.ContentManager.
// The compiled assets (.xnb) are not available: a texture is a blank (transparent) placeholder and
// a font is the default font at the size its name ends with (arial8: 8 points; otherwise 10).
// As in XNA, an asset asked for twice is the same object.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        private const int PlaceholderTextureSize = 64;
        private const float DefaultFontSize = 10f;
        private readonly Dictionary<string, object> loadedAssets = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly IServiceProvider serviceProvider;

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            this.serviceProvider = serviceProvider;
        }

        public T Load<T>(string assetName)
        {
            if (loadedAssets.TryGetValue(assetName, out object asset))
                return (T)asset;
            if (typeof(T) == typeof(SpriteFont))
            {
                Match size = Regex.Match(assetName, @"(\d+)$");
                asset = new SpriteFont(size.Success ? float.Parse(size.Value) : DefaultFontSize);
            }
            else if (typeof(T) == typeof(Texture2D))
            {
                var service = serviceProvider?.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
                asset = new Texture2D(service?.GraphicsDevice, PlaceholderTextureSize, PlaceholderTextureSize);
            }
            else
                throw new ContentLoadException("Error loading \"" + assetName + "\". File not found.");
            loadedAssets[assetName] = asset;
            return (T)asset;
        }
    }

    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message)
            : base(message)
        {
        }
    }
}
