// Stands in for laszip.net (laszip_dll, laszip_header) of the LASzip library, which no registry
// serves. It reads the points of uncompressed LAS files (versions 1.0 to 1.4); a compressed LAZ
// file is refused with an error code, as the real reader does for a file it cannot open, because
// the LASzip decompressor itself is not here.
using System;
using System.IO;

namespace laszip.net
{
    public class laszip_header
    {
        public byte version_major;
        public byte version_minor;
        public ushort header_size;
        public uint offset_to_point_data;
        public byte point_data_format;
        public ushort point_data_record_length;
        public uint number_of_point_records;
        public double x_scale_factor, y_scale_factor, z_scale_factor;
        public double x_offset, y_offset, z_offset;
    }

    public class laszip_dll
    {
        public laszip_header header = new laszip_header();
        private BinaryReader reader;
        private string error = string.Empty;
        private ulong pointsRead;
        private int x, y, z;

        public string laszip_get_error() => error;

        /// <summary>Opens a LAS file; returns 0 on success, 1 with an error message otherwise.</summary>
        public int laszip_open_reader(string file_name, ref bool is_compressed)
        {
            try
            {
                BinaryReader r = new BinaryReader(File.OpenRead(file_name));
                if (new string(r.ReadChars(4)) != "LASF") { r.Dispose(); error = "not a LAS file"; return 1; }
                laszip_header h = new laszip_header();
                r.BaseStream.Position = 24;
                h.version_major = r.ReadByte();
                h.version_minor = r.ReadByte();
                r.BaseStream.Position = 94;
                h.header_size = r.ReadUInt16();
                h.offset_to_point_data = r.ReadUInt32();
                r.ReadUInt32(); // number of variable length records
                byte format = r.ReadByte();
                h.point_data_record_length = r.ReadUInt16();
                h.number_of_point_records = r.ReadUInt32();
                r.BaseStream.Position = 131;
                h.x_scale_factor = r.ReadDouble(); h.y_scale_factor = r.ReadDouble(); h.z_scale_factor = r.ReadDouble();
                h.x_offset = r.ReadDouble(); h.y_offset = r.ReadDouble(); h.z_offset = r.ReadDouble();
                // LAS 1.4 keeps the 64-bit point count at 247 and may leave the legacy count at 0.
                if (h.number_of_point_records == 0 && h.version_minor >= 4 && h.header_size >= 255)
                {
                    r.BaseStream.Position = 247;
                    h.number_of_point_records = (uint)r.ReadUInt64();
                }
                // LAZ files mark their point format with bit 7 (or bit 6).
                is_compressed = (format & 0xC0) != 0;
                if (is_compressed) { r.Dispose(); error = "compressed LAZ points cannot be read here"; return 1; }
                h.point_data_format = format;
                header = h;
                reader = r;
                pointsRead = 0;
                return 0;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return 1;
            }
        }

        /// <summary>Reads the next point record; returns 0 on success.</summary>
        public int laszip_read_point()
        {
            if (reader == null) { error = "no reader open"; return 1; }
            if (pointsRead >= header.number_of_point_records) { error = "no more points"; return 1; }
            reader.BaseStream.Position = header.offset_to_point_data + (long)pointsRead * header.point_data_record_length;
            x = reader.ReadInt32();
            y = reader.ReadInt32();
            z = reader.ReadInt32();
            pointsRead++;
            return 0;
        }

        /// <summary>Writes the scaled X, Y, Z of the current point into coordinates.</summary>
        public int laszip_get_coordinates(double[] coordinates)
        {
            coordinates[0] = header.x_scale_factor * x + header.x_offset;
            coordinates[1] = header.y_scale_factor * y + header.y_offset;
            coordinates[2] = header.z_scale_factor * z + header.z_offset;
            return 0;
        }

        public int laszip_close_reader()
        {
            reader?.Dispose();
            reader = null;
            return 0;
        }
    }
}
