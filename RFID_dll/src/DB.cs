using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFID_dll
{
    public class DB
    {
        private nDB_DLLFunctionsWrapper.Class_DLLFunctions DB_RFID = new nDB_DLLFunctionsWrapper.Class_DLLFunctions();

        public DB()
        {
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_Init();
            DB_RFID.wbF_DBRFIDDLLFUNCTIONS_ListReader();
        }

        /// <summary>
        /// Returns a byte[] containing the new delays appended to the previous data on the tag.
        /// </summary>
        /// <returns>byte[] containing the new delays appended to the previous data on the tag.</returns>
        private static byte[] setDelays(byte[] card, int[] delays, bool update )
        {

            int det = 0;
            
            for (int i = 1024; i < (1024 + (delays.Length * 5)); i += 5)
            {

                //DETONATOR DELAY LOW BYTE
                card[i + 1] = (byte)delays[det];

                //DETONATOR DELAY HIGH BYTE
                card[i] = (byte)(delays[det] >> 8);

                //SETS DETONATOR ADDRESS TO NULL IN PROGMODE | IN EDIT MODE KEEPS PREVIOUS DETONATOR ADDRESS
                if (!update)
                {
                    card[i + 2] = 255;
                    card[i + 3] = 255;
                    card[i + 4] = 255;
                }

                det++;
            }

            return card;
        }

        /// <summary>
        /// Returns a byte[] containing the new delays appended to the previous data on the tag.
        /// </summary>
        /// <returns>byte[] containing the new delays appended to the previous data on the tag.</returns>
        private static byte[] setAddedDelays(byte[] card, int[] delays)
        {

            int det = 0;

            //CREATE THE DELAY BUFFERS FROM THE REVERSE ADDRESS OF THE START OF THE BUFFER
            for (int i = 6019; i >= (6024 - (delays.Length * 5)); i -= 5)
            {

                //DETONATOR DELAY LOW BYTE
                card[i + 1] = (byte)delays[det];

                //DETONATOR DELAY HIGH BYTE
                card[i] = (byte)(delays[det] >> 8);

                //DETONATOR ADDRESS IS NOT NEEDED WHEN ADDING ADDITIONAL DETONATORS ON TO A PROG MODE OR DATABASE MODE PLAN

                det++;
            }

            return card;
        }

        /// <summary>
        /// Returns the new tag data with the name inputted input the blast.
        /// </summary>
        /// <returns>byte[] containing the new path appended to the previous data on the tag.</returns>
        private static byte[] setName (byte[] card, string Path )
        {     

            byte[] temp = System.Text.Encoding.ASCII.GetBytes(Path.ToUpper());
            int length;

            if (temp.Length > 8)
            {
                length = 8; // The blast name can be up to a maximum of 8 characters.
            }
            else
            { 
                length = temp.Length;
            }

            for (int i = 788; i <= (788 + length - 1); i++)
            {

                card[i] = temp[i - 788];
            
            }            
            
            //ADD NULL 0 BYTES TO THE END OF THE PATH IN ORDER TO MAINTAIN CONTINUITY OF THE ADDRESS
            if ((788 + length) < 801)
            {
                for (int i = (788 + length); i <= 801; i++)
                {
                    card[i] = 0;
                }
            }

            return card;
        }

        /// <summary>
        /// Sets the number of programmed detonators in the tag.
        /// </summary>
        /// <param name="Card"></param>
        /// <param name="progDets"></param>
        /// <returns>Returns a byte[] thats containing the number of programmed detonators written in the tag.</returns>
        private static byte[] setProgDets(byte[] Card, int progDets)
        {
            Card[773] = (byte)progDets;
            Card[772] = (byte)(progDets >> 8);

            return Card;
        }

        /// <summary>
        /// Sets the number of add detonators in the tag.
        /// </summary>
        /// <param name="Card"></param>
        /// <param name="addedDets"></param>
        /// <returns>Returns a byte[] thats containing the number of added detonators written in the tag.</returns>
        private static byte[] setAddedDets(byte[] Card, int addedDets)
        {
            Card[775] = (byte)addedDets;
            Card[774] = (byte)(addedDets >> 8);

            return Card;
        }

        /// <summary>
        /// Sets the auto mode in the tag.
        /// </summary>
        /// <param name="card"></param>
        /// <returns>Returns a byte[] thats autoMode in the tag</returns>
        private static byte[] setAutoMode(byte[] card)
        {
            card[778] = 2;
                      
            return card;
        }

        /// <summary>
        /// Sets the file number of the tag to say it is a new plan being written at the moment
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        private static byte[] newBlastPlan(byte[] card)
        {
            card[513] = 1;

            return card;
        }

        /// <summary>
        /// Generates a Checksum and writes it in the BlastHeader on the tag.
        /// </summary>
        /// <param name="card"></param>
        /// <param name="autodets"></param>
        /// <returns>Returns a byte[] thats containing the with the BlastHeader Checksum written on the tag..</returns>
        public byte[] generateBlastCS(byte[] card, int autodets)
        {

            int checksum = 0;
                        
            //  LOOP FOR THE PROGRAMMED DETONATORS SECTION IN THE BLASTHEADER (COUNT)
            for (int i = 772; i <= 795; i++)
            {
                checksum += card[i];
            }

            // LOOP FOR DETONATORS SECTION IN THE DATA SECTION
            for (int i = 1024; i < 1024 + (autodets * 5); i++)
            {
                checksum += card[i];
            }

            int addedDets = ((card[774] << 8) | card[775]); // COUNT OF ADDED DETONATORS

            // LOOP FOR ADDED DETOANTORS SECION IF 'COUNT' OF ADDED DETONATORS IS GREATER THAN 0
            if (addedDets != 0)
            {
                int lowest = Math.Max(0, 6024 - (addedDets * 5));
                for (int i = Math.Min(6023, card.Length - 1); i >= lowest; i--)
                {
                    checksum += card[i];
                }
            }
            
            card[769] = (byte)(checksum >> 16);
            card[770] = (byte)(checksum >> 8);
            card[771] = (byte)checksum;

            Console.WriteLine("Blast CS:" + checksum);

            return card;

        }

        /// <summary>
        /// Sets the det. zone in the tag.
        /// </summary>
        /// <returns>byte[] containing the new det. zone appended to the previous data on the tag.</returns>
        private static byte[] setDetZone(byte[] card, string zoneLetter, int zoneNumber, utm[] coordinates)
        {
            
            card[7168] = 34; //Set file number 34 for det zone

            byte[] letter = System.Text.Encoding.ASCII.GetBytes(zoneLetter);
            card[7173] = letter[0];

            card[7172] = (byte)zoneNumber;

            int index = 0;

            // Handles Utm Coordinates
            foreach (utm coordinate in coordinates)
            {
                int address = 7174;
                card[address + index]     = (byte)(coordinate.easting >> 24);
                card[address + index + 1] = (byte)(coordinate.easting >> 16);
                card[address + index + 2] = (byte)(coordinate.easting >> 8);
                card[address + index + 3] = (byte)coordinate.easting;
                card[address + index + 4] = (byte)(coordinate.northing >> 24);
                card[address + index + 5] = (byte)(coordinate.northing >> 16);
                card[address + index + 6] = (byte)(coordinate.northing >> 8);
                card[address + index + 7] = (byte)coordinate.northing;
                index += 8;
            } 
            

            int npChecksum = 0;
            for (int i = 7172; i <= 7205; i++)
            {
                npChecksum += card[i];
            }

            card[7169] = (byte)(npChecksum >> 16);
            card[7170] = (byte)(npChecksum >> 8);
            card[7171] = (byte)npChecksum; 

            return card;
        }

        /// <summary>
        /// Sets the number of automatic detonators programmed on to the tag
        /// </summary>
        /// <param name="card"></param>
        /// <param name="autoDets"></param>
        /// <returns>Returns a byte[] thats containing the added number of detonators written on the tag.</returns>
        private static byte[] setAutoDets(byte[] card, int autoDets)
        {
            card[777] = (byte)autoDets;
            card[776] = (byte)(autoDets >> 8);

            return card;
        }

        /// <summary>
        /// Writes the file name of the data file which was from in the tag when writing the current detonator sequence.
        /// </summary>
        /// <returns>byte[] containing the new path appended to the previous data on the tag.</returns>
        private static byte[] setPath(byte[] card, string Path)
        {

            byte[] temp = System.Text.Encoding.ASCII.GetBytes(Path);
            card[785] = temp[0];

            return card;
        }
        
        /// <summary>
        /// Reads the contents from a data range of a RFID tag
        /// </summary>
        /// <returns>Returns a byte[] containing the required data on the card..</returns>
        public byte[] ReadTag(ushort start_a, ushort w_length)
        {

            //READ TAG DATA
            DB_RFID.wbF_DBRFIDDLLFUNCTIONS_ReadTag(start_a, w_length);

            // Wait read completion by checking every 200ms until
            // GetProgress returns 100, i.e., read completed
            for (int i = 0; i < 100; i++)
            {
                System.Threading.Thread.Sleep(200);
                Console.WriteLine(DB_RFID.wbF_DBRFIDDLLFUNCTIONS_GetProgress());

                if (DB_RFID.wbF_DBRFIDDLLFUNCTIONS_GetProgress() == 100)
                {
                    break;
                }
            }

            // Send the read data to the main form
            ushort w_readLength = DB_RFID.wWORDF_DBRFIDDLLFUNCTIONS_GetReadLength();
            byte[] b_data = new byte[w_readLength];
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_GetData(b_data, (ushort)b_data.Length);

            return b_data;
        }
        
        /// <summary>
        /// Writes data into a tag from the starting address to the wlength , 
        /// </summary>
        /// <param name="start_a">Starting address on the tag.</param>
        /// <param name="w_length">Length of the data to be written on to the tag.</param>
        /// <param name="data">byte[] containing the data to be written on the tag</param>
        /// <returns>Returns a boolean confirmation of successful tag write(or not)</returns>
        public bool WriteTag(ushort start_a, ushort w_length, byte[] data)
        {

            //WRITE DATA
            DB_RFID.wbF_DBRFIDDLLFUNCTIONS_WriteTag(start_a, w_length, data);

            //WAIT COMPLETION OF WRITE
            for (int i = 0; i < 100; i++)
            {
                System.Threading.Thread.Sleep(200);
                Console.WriteLine(DB_RFID.wbF_DBRFIDDLLFUNCTIONS_GetProgress());

                if (DB_RFID.wbF_DBRFIDDLLFUNCTIONS_GetProgress() == 100)
                {
                    break;
                }
            }

            //Validate Write

            ushort w_tst_length = DB_RFID.wWORDF_DBRFIDDLLFUNCTIONS_GetWriteLength();

            if (w_tst_length != w_length)
            {
                return false;
            }
            else
            {
                return true; 
            }

        }

        /// <summary>
        /// Validates the checksum written in the BlastHeader for making sure the tag hasn't been tampered with
        /// </summary>
        /// <param name="card"></param>
        /// <returns>boolean indicating validity.</returns>
        private static bool headerchecksum(byte[] card)
        {

            int checksum = 0;

            for (int i = 4; i <= 26; i++)
            {
                checksum += card[i];
            }

            int tag_checksum = ((card[1] << 16) + (card[2] << 8) + card[3]);

            return (checksum == tag_checksum);
        }

        /// <summary>
        /// Reads the Serial No. written on a tag curretly in the Tag Antenna
        /// </summary>
        /// <returns>Returns the Serial No. read from the tag.</returns>
        public int ReadPU_Serial()
        {

            //READ DATA
            DB_RFID.wbF_DBRFIDDLLFUNCTIONS_ReadTag(256, 27);

            //WAIT READ COMPLETION
            for (int i = 0; i < 100; i++)
            {
                System.Threading.Thread.Sleep(200);

                if (DB_RFID.wbF_DBRFIDDLLFUNCTIONS_GetProgress() == 100)
                {
                    break;
                }
            }

            ushort w_readLength = DB_RFID.wWORDF_DBRFIDDLLFUNCTIONS_GetReadLength();

            if (w_readLength == 0) return -1;

            byte[] b_data = new byte[w_readLength];
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_GetData(b_data, (ushort)b_data.Length);
                        
            int serial = ((b_data[6] << 8) | b_data[7]);
                        
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_GetData(b_data, (ushort)b_data.Length);

            if (!headerchecksum(b_data)) return -1;

            return serial;
        }

        /// <summary>
        /// Writes the blast plan onto the tag.
        /// </summary>
        /// <param name="update">boolean indicating new plan or not.</param>
        /// <returns>Boolean indicating success or failure of the write operation.</returns>
        public bool WriteBlastPlanToTag(bool update, string path, string blastname, int[] delays, int[] addedDelays, string zoneLetter, int zoneNumber, utm[] coordinates)
        {

            //READ EXISTING TAG
            byte[] data = ReadTag(0, 8192);

            //Sets No. of programmed or No. of Auto detonators programmed
            if (update && getProgDets() > 0)
            {
                data = setProgDets(data, delays.Length);
            }
            else
            {
                data = setAutoDets(data, delays.Length);
            }
            

            //Other things to update if this is a new BlastPlan
            if (!update)
            {
                data = setProgDets(data, 0);
                data = setAddedDets(data, 0);  
                data = setAutoMode(data);                  
                data = setPath(data, path);
                data = setName(data, blastname);
                data = setDetZone(data, zoneLetter, zoneNumber, coordinates);
                data = newBlastPlan(data);
            }

            //WRITE NEW DELAYS
            data = setDelays(data, delays, update); 
                      

            //WRITE ADDITIONAL DELAYS
            if (addedDelays != null && addedDelays.Length > 0)
            {
                data = setAddedDets(data, addedDelays.Length);
                data = setAddedDelays(data, addedDelays);
            } 

            data = generateBlastCS(data, delays.Length);

            //SEND DATA TO TAG
            WriteTag(0, 8192, data);

            //Crosscheck
            byte[] readBack = ReadTag(0, 8192);

            return (data.SequenceEqual(readBack));
        }

        /// <summary>
        /// Gets Detonator objects with delay, id, booleans for programmed and skipped.
        /// </summary>
        /// <returns>Returns the Detonator object with delay, id, booleans for programmed and skipped.</returns>
        public Detonator[] GetAutoDetonators()
        {
            
            List<Detonator> dets = new List<Detonator>();

            byte[] b_num = ReadTag(776, 2);
            int num = (b_num[0] << 8) | b_num[1];

            if (num == 0)
            {
                return dets.ToArray();
            }

            num = num * 5;
            byte[] b_data = ReadTag(1024, (ushort)num);

            //DLL
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_GetData(b_data, (ushort)b_data.Length);
            
            for (int i = 0; i < num && i + 4 < b_data.Length; i += 5)
            {
                Detonator det = new Detonator();

                det.delay = (b_data[i] << 8) | b_data[i + 1];
                det.detId = ((b_data[i + 2] << 16) + (b_data[i + 3] << 8) + (b_data[i + 4])).ToString("X6");

                if (det.delay >= 32768)
                {
                    det.skiped = true;
                }
                else
                {
                    det.skiped = false;
                }

                if (det.detId.Equals("FFFFFF"))
                {
                    det.programmed = false;
                }
                else
                {
                    det.programmed = true;
                }


                dets.Add(det);

            }

            return dets.ToArray();
        }

        /// <summary>
        /// Gets Detonator objects with delay, id, booleans for programmed and skipped.
        /// </summary>
        /// <returns>Returns the Detonator object with delay, id, booleans for programmed and skipped.</returns>
        public Detonator[] GetProgDetonators()
        {

            List<Detonator> dets = new List<Detonator>();

            byte[] b_num = ReadTag(772, 2);
            int num = (b_num[0] << 8) | b_num[1];

            Console.WriteLine(num);

            if (num == 0)
            {
                return dets.ToArray();
            }

            num = num * 5;

            byte[] b_data = ReadTag(1024, (ushort)num);

            //DLL
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_GetData(b_data, (ushort)b_data.Length);

            for (int i = 0; i < num && i + 4 < b_data.Length; i += 5)
            {
                Detonator det = new Detonator();

                det.delay = (b_data[i] << 8) | b_data[i + 1];
                det.detId = ((b_data[i + 2] << 16) + (b_data[i + 3] << 8) + (b_data[i + 4])).ToString("X6");

                if (det.delay >= 32768)
                {
                    det.skiped = true;
                }
                else
                {
                    det.skiped = false;
                }

                if (det.detId.Equals("FFFFFF"))
                {
                    det.programmed = false;
                }
                else
                {
                    det.programmed = true;
                }


                dets.Add(det);

            }

            return dets.ToArray();
        }

        /// <summary>
        /// Gets Detonator objects with delay, id, booleans for programmed and skipped.
        /// </summary>
        /// <returns>Returns the Detonator object with delay, id, booleans for programmed and skipped.</returns>
        public Detonator[] GetAddedDetonators()
        {

            List<Detonator> dets = new List<Detonator>();

            byte[] b_num = ReadTag(774, 2);
            int num = (b_num[0] << 8) | b_num[1];

            if (num == 0)
            {
                return dets.ToArray();
            }

            num = num * 5;

            int addr = 6024 - num;
            byte[] b_data = ReadTag((ushort)addr, (ushort)num);

            //DLL
            DB_RFID.wvF_DBRFIDDLLFUNCTIONS_GetData(b_data, (ushort)b_data.Length);

            for (int i = b_data.Length - 5; i >= 0; i -= 5)
            {
                Detonator det = new Detonator();

                det.delay = (b_data[i] << 8) | b_data[i + 1];
                det.detId = ((b_data[i + 2] << 16)  + (b_data[i + 3] << 8)  + (b_data[i + 4])).ToString("X6");
                                
                if (det.delay >= 32768)
                {
                    det.skiped = true;
                }
                else
                {
                    det.skiped = false;
                }

                if (det.detId.Equals("FFFFFF"))
                {
                    det.programmed = false;
                }
                else
                {
                    det.programmed = true;
                }


                dets.Add(det);

            }

            return dets.ToArray();
        }

        /// <summary>
        /// Reads the text file name of the last written blast plan.
        /// </summary>
        /// <returns>returns the name of the last file written to a blast tag.</returns>
        public string getPath()
        {

            byte[] path_byte = ReadTag(785, 1);
            string path = (System.Convert.ToChar(path_byte[0])).ToString();

            return path;
        }


        /// <summary>
        /// Skips the and returns the delay passed in
        /// </summary>
        /// <param name="delay">Delay to be skipped.</param>
        /// <returns>The skipped delay.</returns>
        public int skipDetonator(int delay)
        {
            byte lower = (byte)(delay);
            byte upper = (byte)(delay >> 8 | 0x80);

            return upper << 8 | lower;
        }

        /// <summary>
        /// Returns the type of Unit(SP,OP,UGP) read from tag.
        /// </summary>
        /// <returns>string representing unit the device is.</returns>
        public string getDeviceClass()
        {

            byte[] data = ReadTag(261, 1);

            switch (data[0])
            {
                case 1:
                    return "SP";
                case 2:
                    return "OP";
                case 4:
                    return "UG-Prod";
                case 5:
                    return "OPW";
                default:
                    return "Unexpected Value";
                }
        }

        public int getAddedDets()
        {

            byte[] num = ReadTag(774, 2);
            int addedDets = (num[0] << 8) | num[1];

            return addedDets;
        }

        public int getAutoDets()
        {

            byte[] num = ReadTag(776, 2);
            int autoDets = (num[0] << 8) | num[1];

            return autoDets;
        }

        public int getProgDets()
        {

            byte[] num = ReadTag(772, 2);
            int progDets = (num[0] << 8) | num[1];

            return progDets;
        }
    }
}
