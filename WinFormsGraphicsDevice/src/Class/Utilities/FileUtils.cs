namespace WinFormsGraphicsDevice.Class.Utilities
{
    public static class FileUtils
    {
        /// <summary>
        /// Keeps the directory and extension of originalPath and replaces only the file name.
        /// Nothing on disk is renamed; only the new path is returned.
        /// </summary>
        public static string ChangeFileName(string originalPath, string newFileNameWithoutExtension)
        {
            // Obter o diretório do arquivo original
            string directory = System.IO.Path.GetDirectoryName(originalPath);

            // Obter a extensão do arquivo original
            string extension = System.IO.Path.GetExtension(originalPath);

            // Combinar o diretório com o novo nome de arquivo e a extensão original
            string newPath = System.IO.Path.Combine(directory, newFileNameWithoutExtension + extension);

            return newPath;
        }
    }
}
