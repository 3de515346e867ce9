using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.DirectX;

namespace WpfApp.Util
{
    /// <summary>
    /// Helpers shared by the model and the views.
    /// </summary>
    public static class StaticUtilities
    {
        /// <summary>
        /// Colours given to paths in turn; the first is also the colour of a new connection line.
        /// (Made on each call: a static field of a WPF type would keep the path rules from
        /// running where WPF is missing.)
        /// </summary>
        public static List<Color> ProjectBaseColors => new()
        {
            Colors.Blue, Colors.Red, Colors.Green, Colors.Orange, Colors.Purple,
            Colors.Brown, Colors.DeepPink, Colors.Teal, Colors.Olive, Colors.Navy
        };

        /// <summary>
        /// Position of a letter in the alphabet: 'A' (or 'a') gives 1, 'B' gives 2.
        /// </summary>
        public static int GetAlphabeticalPosition(char letter) => char.ToUpperInvariant(letter) - 'A' + 1;

        /// <summary>
        /// The letters of a path number, the inverse of GetAlphabeticalPosition: 1 gives "A", 27 gives "AA".
        /// </summary>
        public static string GetAlphabeticalLetter(int position)
        {
            string letters = string.Empty;
            while (position > 0)
            {
                position--;
                letters = (char)('A' + position % 26) + letters;
                position /= 26;
            }
            return letters;
        }

        /// <summary>
        /// The smallest number from 1 up that is not in use, so a gap left by a deleted borehole is
        /// filled first.
        /// </summary>
        public static int GetIntermediateNumber(List<int> numbers)
        {
            var used = new HashSet<int>(numbers);
            int number = 1;
            while (used.Contains(number)) number++;
            return number;
        }

        /// <summary>
        /// How many boreholes have an id that is not in the list of connected ids.
        /// </summary>
        public static int NumberHolesWithOutConnections(List<Model.Blast.Borehole.Borehole> boreholes, List<string> idsConnected)
        {
            var connected = new HashSet<string>(idsConnected);
            return boreholes.Count(hole => !connected.Contains(hole.Id));
        }

        public static void RegisterBlockOnScene(List<SceneNodeVisual3D> scenes, ModelVisual3D visual)
        {
            scenes.ForEach(scene => visual?.Children.Add(scene));
        }
    }
}
