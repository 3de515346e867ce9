/*
 * Stores accessory records as one JSON array in the configuration entry named
 * "galrevelAccessories", read through DatabaseExtraction.getAllJson and written back through
 * DatabaseUpdate.updateJson. GalrevelAccessories is the record that array holds, with a copy
 * helper and a tolerance-based comparison. GalrevelAccessoriesClass loads the array to fill a
 * grid, to return every record, or to remove records by position. After a removal it also replaces
 * Main's AllGalrevelAccessories so the in-memory list matches what was just stored.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.General_Class;
using DevComponents.DotNetBar;
using Microsoft.Win32;

namespace WinFormsGraphicsDevice.Class.GalrevelAccessories
{
    [Serializable]
    public class GalrevelAccessories
    {
        public string Name { get; set; } = "";
        public double Length { get; set; } = 0.3;
        public double Weight { get; set; } = 1;
        public double Price { get; set; } = 5;
        public bool NullVolume { get; set; }
        public double Discount { get; set; } = 0.1;


        /// <summary>
        /// Copies all six properties one by one, Discount included, so later edits to the copy
        /// leave this record unchanged.
        /// </summary>
        public GalrevelAccessories GetCopy()
        {
            return new GalrevelAccessories()
            {
                Discount = Discount,
                Length = Length,
                Name = Name,
                Price = Price,
                Weight = Weight,
                NullVolume = NullVolume
            };
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise NullVolume must match,
        /// Name must match ignoring case, and Length, Weight and Price may each differ by at most
        /// 0.001, so a length of 0.3 matches 0.3005 but not 0.302. Discount is never compared.
        /// </summary>
        public static bool compareTwoAccessories(GalrevelAccessories a1, GalrevelAccessories a2)
        {
            if (a1 == null && a2 == null)
            {
                return true;
            }
            else if ((a1 != null && a2 == null) || (a1 == null && a2 != null))
            {
                return false;
            }

            if (a1.NullVolume != a2.NullVolume)
                return false;
            if (a1.Name.ToLower() != a2.Name.ToLower())
                return false;
            if (Math.Abs(a1.Length - a2.Length) > 0.001)
                return false;
            if (Math.Abs(a1.Weight - a2.Weight) > 0.001)
                return false;
            if (Math.Abs(a1.Price - a2.Price) > 0.001)
                return false;
            return true;
        }
    }


    public class GalrevelAccessoriesClass
    {
        public static void MountDataGrid(DataGridView datagrid)
        {
            // Cleared first so the grid ends up empty when no stored entry exists.
            datagrid.DataSource = null;
            var jsonValue = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "galrevelAccessories");
            if (jsonValue != null)
            {
                var deserialized = JsonConvert.DeserializeObject<List<GalrevelAccessories>>(jsonValue.stringValue);
                // Only Name, Length and Weight are shown. The rows are new anonymous objects, so
                // edits in the grid do not reach the stored records.
                var result = deserialized.Select(x => new { x.Name, x.Length, x.Weight }).ToList();
                datagrid.DataSource = new BindingSource { DataSource = result };
            }

        }

        public static void DeleteGalrevelAccessories(List<int> accessoriesIndex)
        {
            // Highest positions go first, so each later index still names the item it had in the
            // original list; deleting {1, 3} from five items removes item 3, then item 1.
            accessoriesIndex = accessoriesIndex.OrderByDescending(x => x).ToList();
            var jsonValue = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "galrevelAccessories");

            if (jsonValue != null)
            {
                string data = jsonValue.stringValue;
               var deserialized=JsonConvert.DeserializeObject<List<GalrevelAccessories>>(data);
                for (int i = 0; i < accessoriesIndex.Count; i++)
                {
                
                    var indexDelete =accessoriesIndex[i];
                    // Positions past the end of the list are skipped without error.
                    if (indexDelete < deserialized.Count)
                    {
                        var itemToRemove = deserialized[indexDelete];
                        // The match is by reference, so only that instance is dropped even when
                        // another record holds equal values.
                        deserialized = deserialized.Where(x => x != itemToRemove).ToList();
                    }


                }
                DatabaseUpdate.updateJson("galrevelAccessories", JsonConvert.SerializeObject(deserialized));
                Main.GetInstance().AllGalrevelAccessories = deserialized;
            }
        }

        /// <summary>
        /// Any failure while reading or parsing yields an empty list instead of an exception. That
        /// includes a stored value that deserializes to null, because AddRange then throws and the
        /// catch handles it.
        /// </summary>
        public static List<GalrevelAccessories> GetAllGalrevelAccessories()
        {
            try
            {
                List<GalrevelAccessories> result = new List<GalrevelAccessories>();
                var jsonValue = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "galrevelAccessories");

                if (jsonValue != null)
                {

                    var deserialized = JsonConvert.DeserializeObject<List<GalrevelAccessories>>(jsonValue.stringValue);
                    result.AddRange(deserialized);
                }
                return result;
            }
            catch
            {
                return new List<GalrevelAccessories>();
            }
        }

    }
}
