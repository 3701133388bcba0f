/*
 * Stores the public properties of any settings object as name/value rows in sklepy_ustawienias,
 * grouped by a path string and optionally by a shop id in su_Sklep. Each MapRegistry in Input.Maps
 * links a row name (DBName) to a property name (Name) and a type tag (TypeValue). Open reads the
 * rows, runs each value through HelpersRejestry.Decode and converts it in SetValue. Save encodes
 * the current property values with HelpersRejestry.Encode, then bulk-updates changed rows and
 * bulk-inserts missing ones. CopyOriginSet seeds an empty path from another path, so it must run
 * before Open for the copied rows to be read. Every method opens its own modelRegistry context and
 * finds properties by reflection on each lookup.
 */
using bralaVik.model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using Z.BulkOperations;
using Z.EntityFramework.Extensions;

namespace bralaVik.Rejestry.Helpers
{
    /// <summary>
    /// Baza obslugi rejestrow 
    /// </summary>
    public class HelperBase
    {
        /// <summary>
        /// Parameters shared by every operation; one instance describes one path, optionally
        /// narrowed to one shop.
        /// </summary>
        internal class Input
        {
            internal string ConnStr { get; set; }
            /// <summary>
            /// Compared with su_Sklep; in Save, null selects only rows whose su_Sklep is null.
            /// </summary>
            internal int? IdUstawienia { get; set; }
            internal string Rejestry { get; set; }
            internal string RejestryOrigin { get; set; }
            /// <summary>
            /// Open and Save copy this list into a working list and take entries out as rows are
            /// matched, so the list itself stays unchanged.
            /// </summary>
            internal List<HelpersRejestry.MapRegistry> Maps { get; set; } = new List<HelpersRejestry.MapRegistry>();
        }

        internal static void CopyOriginSet(Input input)
        {
            using var model = new modelRegistry(input.ConnStr);
            var items = model.sklepy_ustawienias.Where(a => a.su_Path == input.Rejestry);
            if (input.IdUstawienia != null)
                items = items.Where(a => a.su_Sklep == input.IdUstawienia.Value);

            // The copy happens only when the target path has no rows at all; if even one row
            // exists, nothing is copied, and missing names are not filled in.
            if (items.ToList().Count == 0)
            {
                var itemOrigin = model.sklepy_ustawienias.Where(a => a.su_Path == input.RejestryOrigin);
                if (input.IdUstawienia != null)
                    itemOrigin = itemOrigin.Where(a => a.su_Sklep == input.IdUstawienia.Value);

                var itemsOrgin = itemOrigin.ToList();

                List<sklepy_ustawienia> copy = new List<sklepy_ustawienia>();

                foreach (var item in itemsOrgin)
                {
                    // Name and value come from the origin row, while path and shop are replaced,
                    // so the origin rows stay as they were.
                    var c = new sklepy_ustawienia()
                    {
                        su_Name = item.su_Name,
                        su_Path = input.Rejestry,
                        su_Sklep = input.IdUstawienia,
                        su_Value = item.su_Value
                    };
                    copy.Add(c);
                }
                model.BulkInsert(copy);
            }
        }
        internal static void Open(Input input, object RegistryClass)
        {
            using var model = new modelRegistry(input.ConnStr);
            var dbOptions = new List<HelpersRejestry.MapRegistry>();
            foreach (var m in input.Maps)
            {
                // The leftover entries after the row loop are the maps with no stored row, which
                // then receive defaults below.
                dbOptions.Add(m);
            }

            var items = model.sklepy_ustawienias.Where(a => a.su_Path == input.Rejestry);

            if (input.IdUstawienia != null)
                items = items.Where(a => a.su_Sklep == input.IdUstawienia.Value);

            var allItems = items.ToList();

            foreach (var itm in allItems)
            {
                // If several rows share one su_Name, each one is decoded and assigned in turn, so
                // the last row read sets the property.
                var getMap = input.Maps.Where(a => a.DBName == itm.su_Name).FirstOrDefault();
                if (getMap != null)
                {
                    var res = HelpersRejestry.Decode(itm.su_Value, getMap.Koduj, getMap.WithOutTrim);
                    // Once a map has a row it is removed, so the default pass below does not
                    // overwrite the decoded value.
                    dbOptions.Remove(getMap);
                    var currentProp = RegistryClass.GetType().GetProperties().Where(a => a.Name == getMap.Name).FirstOrDefault();
                    if (currentProp != null)
                    {
                        SetValue(getMap, currentProp, res, RegistryClass);
                    }
                }
            }

            if (dbOptions.Count > 0)
            {
                foreach (var m in dbOptions)
                {
                    var currentProp = RegistryClass.GetType().GetProperties().Where(a => a.Name == m.Name).FirstOrDefault();
                    if (currentProp != null)
                    {
                        // ReservationType has no row of its own here, so its value is worked out
                        // from three boolean rows.
                        if(m.Name== "ReservationType")
                        {
                            int valueInt = 0;
                            string[] reserveOption = {"SubRezerwujDostawe", "SubRezerwujCzesciowoDostawe", "SubRezerwuj"};
                            // The result is the highest level among the options set to "true"
                            // (case-insensitive), whatever the row order. Example: SubRezerwuj and
                            // SubRezerwujCzesciowoDostawe both true gives 2; SubRezerwujDostawe
                            // true gives 3; none true gives 0.
                            foreach (var itm in allItems.Where(a=> reserveOption.Contains(a.su_Name)).ToList())
                            {
                                if(!string.IsNullOrEmpty(itm.su_Value) && itm.su_Value.ToLower() == "true")
                                {
                                    switch (itm.su_Name)
                                    {
                                        case "SubRezerwujDostawe":                                            
                                            valueInt = 3;
                                            break;
                                        case "SubRezerwujCzesciowoDostawe":
                                           if(valueInt < 2)
                                            {
                                                valueInt = 2;
                                            }                                                
                                            break;
                                        case "SubRezerwuj":
                                            if(valueInt == 0)
                                            {
                                                valueInt = 1;
                                            }
                                            break;
                                    }

                                }                                   
                            }
                            SetValue(m, currentProp, valueInt.ToString(), RegistryClass);
                        }
                        else
                        {
                            // An empty string gives each type's fallback: decimal and int 0,
                            // DateTime? null, string "", bool false, and List<string> an empty
                            // list. List<int> becomes a list holding a single 0, because splitting
                            // "" yields one empty element that fails to parse.
                            SetValue(m, currentProp, string.Empty, RegistryClass);
                        }                       
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the object has no public property with that exact name.
        /// </summary>
        internal static PropertyInfo GetProp(string propName, object RegistryClass)
        {
            return RegistryClass.GetType().GetProperties().Where(a => a.Name == propName).FirstOrDefault();
        }

        /// <summary>
        /// Returns null both when the property is missing and when reading it throws.
        /// </summary>
        internal static object GetValue(string propName, object RegistryClass)
        {
            try
            {
                var currentProp = RegistryClass.GetType().GetProperties().Where(a => a.Name == propName).FirstOrDefault();
                if (currentProp != null)
                {
                    return currentProp.GetValue(RegistryClass);
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a new T, so T needs a public parameterless constructor or Activator throws. For
        /// each map whose Name contains the prefix, the matching property of RegistryClass is
        /// copied to the T property named without the prefix. Example: prefix "Adr" and map Name
        /// "AdrCity" fill item.City. Replace strips every occurrence of the prefix, not only a
        /// leading one.
        /// </summary>
        internal static T GetValues<T>(List<HelpersRejestry.MapRegistry> maps, string prefix, object RegistryClass)
        {
            var item = (T)Activator.CreateInstance(typeof(T));
            foreach (var map in maps.Where(a => a.Name.Contains(prefix)).ToList())
            {
                var prop = RegistryClass.GetType().GetProperties().Where(a => a.Name == map.Name).FirstOrDefault();
                var item_prop = item.GetType().GetProperties().Where(a => a.Name == map.Name.Replace(prefix, string.Empty)).FirstOrDefault();
                if (prop != null && item_prop != null)
                    item_prop.SetValue(item, prop.GetValue(RegistryClass));
            }
            return item;
        }

        /// <summary>
        /// Converts the decoded text to the type named by TypeValue and assigns it by reflection.
        /// An unknown TypeValue leaves the property unchanged.
        /// </summary>
        internal static void SetValue(HelpersRejestry.MapRegistry getMap, PropertyInfo xValue, string currentValue, object RegistryClass)
        {
            switch (getMap.TypeValue)
            {
                case "decimal":
                    decimal decimalValue = 0;
                    // Parsing uses the current culture; text that fails to parse stores 0.
                    if (decimal.TryParse(currentValue, out decimalValue))
                        xValue.SetValue(RegistryClass, decimalValue);
                    else
                        xValue.SetValue(RegistryClass, 0.0M);
                    break;
                case "DateTime?":
                    // A null or empty value gives null. A bad date leaves TryParse at
                    // DateTime.MinValue, which is then stored instead of null.
                    if (!string.IsNullOrEmpty(currentValue))
                    {
                        var date = new DateTime();
                        DateTime.TryParse(currentValue, out date);
                        xValue.SetValue(RegistryClass, date);
                    }
                    else
                        xValue.SetValue(RegistryClass, null);
                    break;
                case "string":
                    xValue.SetValue(RegistryClass, currentValue);
                    break;
                case "bool":
                    try
                    {
                        // A null value makes ToLower throw; the catch then stores false.
                        if (currentValue.ToLower()=="true")
                        {                      
                            xValue.SetValue(RegistryClass, true);
                        }
                        else
                        {
                            xValue.SetValue(RegistryClass, false);                            
                        }
                    }
                    catch (Exception)
                    {
                        xValue.SetValue(RegistryClass, false);
                    }
                    break;
                case "List<string>":
                    // Empty pieces are dropped, so "a,,b" gives [a, b].
                    string[] arrCurStr = currentValue.Split(',');
                    var lstStr = new List<string>();
                    foreach (var i in arrCurStr)
                    {
                        if (!string.IsNullOrEmpty(i))
                            lstStr.Add(i);
                    }
                    xValue.SetValue(RegistryClass, lstStr);
                    break;
                case "List<int>":
                    string[] arrCurInt = currentValue.Split(',');
                    var lstInt = new List<int>();
                    foreach (var i in arrCurInt)
                    {
                        int val = 0;
                        // A piece that fails to parse still adds 0 at its place, so "1,x,3" gives
                        // [1, 0, 3].
                        int.TryParse(i, out val);
                        lstInt.Add(val);
                    }
                    xValue.SetValue(RegistryClass, lstInt);
                    break;
                case "int":
                case "Int32":
                    int intValue = 0;
                    // A failed parse leaves intValue at 0, so bad or empty text stores 0.
                    int.TryParse(currentValue, out intValue);
                    xValue.SetValue(RegistryClass, intValue);
                    break;
                case "long":
                case "Int64":
                    long longValue = 0;
                    long.TryParse(currentValue, out longValue);
                    xValue.SetValue(RegistryClass, longValue);
                    break;
                default:
                    break;
            }
        }

        internal static void Save(Input input, object RegistryClass)
        {
            // A shop id of zero or below skips saving altogether; null saves the rows whose shop
            // is null.
            if (input.IdUstawienia == null || input.IdUstawienia.Value > 0)
            {
                using var model = new modelRegistry(input.ConnStr);

                var toEdit = new List<sklepy_ustawienia>();
                var toInsert = new List<sklepy_ustawienia>();

                var dbOptions = new List<HelpersRejestry.MapRegistry>();
                foreach (var m in input.Maps)
                {
                    dbOptions.Add(m);
                }

                var items = model.sklepy_ustawienias.Where(a => a.su_Path == input.Rejestry);

                if (input.IdUstawienia != null)
                    items = items.Where(a => a.su_Sklep == input.IdUstawienia.Value);
                else
                    items = items.Where(a => a.su_Sklep == null);

                var allItems = items.ToList();

                foreach (var itm in allItems)
                {
                    var getMap = input.Maps.Where(a => a.DBName == itm.su_Name).FirstOrDefault();
                    if (getMap != null)
                    {
                        // Maps left over after this loop have no row yet and are inserted below
                        // under their DBName.
                        dbOptions.Remove(getMap);
                        var currentProp = RegistryClass.GetType().GetProperties().Where(a => a.Name == getMap.Name).FirstOrDefault();
                        if (currentProp != null)
                        {
                            var xValue = currentProp.GetValue(RegistryClass);
                            var res = HelpersRejestry.Encode(xValue, getMap.Koduj, getMap.WithOutTrim, getMap.TypeValue);

                            // Only rows whose encoded text differs are queued, so unchanged
                            // settings produce no update.
                            if (itm.su_Value != res)
                            {
                                itm.su_Value = res;
                                toEdit.Add(itm);
                            }
                        }
                    }
                }
                if (dbOptions.Count > 0)
                {
                    foreach (var m in dbOptions)
                    {
                        var currentProp = RegistryClass.GetType().GetProperties().Where(a => a.Name == m.Name).FirstOrDefault();
                        if (currentProp != null)
                        {
                            var xValue = currentProp.GetValue(RegistryClass);
                            var res = HelpersRejestry.Encode(xValue, m.Koduj, m.WithOutTrim, m.TypeValue);

                            // A map whose property is missing on RegistryClass is skipped and gets
                            // no row.
                            var insert = new sklepy_ustawienia()
                            {
                                su_Name = m.DBName,
                                su_Path = input.Rejestry,
                                su_Sklep = input.IdUstawienia,
                                su_Value = res
                            };
                            toInsert.Add(insert);
                        }
                    }
                }

                if (toInsert.Count > 0)
                {
                    // Inserts run before updates, and each uses a single bulk call instead of
                    // SaveChanges on the context.
                    model.BulkInsert(toInsert);
                }

                if (toEdit.Count > 0)
                {
                    // Only the su_Value column is written; name, path and shop of the existing
                    // rows are left as they are.
                    model.BulkUpdate<sklepy_ustawienia>(toEdit, options => options.ColumnInputExpression = c => new { c.su_Value });
                }
            }
        }
    }
}
