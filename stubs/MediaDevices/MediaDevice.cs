// Stand-in for the MediaDevices package (MediaDevice over Windows' portable-device API, used to
// reach an MTP handheld). The handhelds are folders: every subfolder of the folder named by the
// environment variable MEDIADEVICES_ROOT (else MediaDevices in the temp folder) is one connected
// device, named "<Manufacturer> <Model>" (the name up to its first space is the manufacturer), and
// its contents play that device's storage. Device paths use backslashes, rooted at "\".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MediaDevices
{
    public sealed class MediaDevice
    {
        public const string RootVariable = "MEDIADEVICES_ROOT";

        private readonly string folder;

        private MediaDevice(string folder)
        {
            this.folder = folder;
            string name = Path.GetFileName(folder);
            int space = name.IndexOf(' ');
            Manufacturer = space < 0 ? name : name.Substring(0, space);
            Model = space < 0 ? "" : name.Substring(space + 1);
        }

        public string Manufacturer { get; }

        public string Model { get; }

        public bool IsConnected { get; private set; }

        public static IEnumerable<MediaDevice> GetDevices()
        {
            string root = Environment.GetEnvironmentVariable(RootVariable);
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "MediaDevices");
            if (!Directory.Exists(root))
                return new MediaDevice[0];
            return Directory.GetDirectories(root).OrderBy(x => x, StringComparer.Ordinal).Select(x => new MediaDevice(x)).ToList();
        }

        public void Connect()
        {
            IsConnected = true;
        }

        public string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(Local(path)).OrderBy(x => x, StringComparer.Ordinal)
                .Select(x => "\\" + x.Substring(folder.Length).Trim(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\')).ToArray();
        }

        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(Local(path));
        }

        public bool FileExists(string path)
        {
            return File.Exists(Local(path));
        }

        public void DeleteFile(string path)
        {
            File.Delete(Local(path));
        }

        public void UploadFile(Stream source, string path)
        {
            using (FileStream target = File.Create(Local(path)))
                source.CopyTo(target);
        }

        private string Local(string path)
        {
            string relative = path.Replace('\\', Path.DirectorySeparatorChar).Trim(Path.DirectorySeparatorChar);
            return relative.Length == 0 ? folder : Path.Combine(folder, relative);
        }
    }
}
