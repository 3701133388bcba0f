/*
 * Serializes a RadGridView's columns into a list of SortAndVisible records and later applies that
 * list back onto a grid. Folder and Plik build the path that every save, load and delete call
 * uses, so a layout is found again only when the same name and folder are passed. File errors are
 * written as warnings to the optional event log instead of being thrown. The context-menu handler
 * is separate and works on the live grid only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Zapamiętywanie układu kolumn siatek (kolejność, szerokość, widoczność) w plikach XML
    /// %AppData%\emo\&lt;folder&gt;\&lt;nazwa&gt;.xml oraz menu kontekstowe ukrywania kolumn.
    /// </summary>
    public static class FormVisibilityColumns
    {
        public class SortAndVisible
        {
            public string Name { get; set; }
            public int Index { get; set; }
            public int Width { get; set; }
            public bool IsVisible { get; set; }
        }

        private static string Folder(string folder)
        {
            // A null or empty folder falls back to "grid", e.g. folder "orders" resolves to the
            // "orders" subfolder of the emo folder and null resolves to its "grid" subfolder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "emo", string.IsNullOrEmpty(folder) ? "grid" : folder);
        }

        private static string Plik(string name, string folder)
        {
            // A missing name becomes "grid", and ".xml" is appended only when it is absent in any
            // letter case, so "Main" and "Main.xml" resolve to the same file.
            string file = string.IsNullOrEmpty(name) ? "grid" : name;
            if (!file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                file += ".xml";
            return Path.Combine(Folder(folder), file);
        }

        public static void SaveTableOrder(string name, string folder, RadGridView grid, bralaVik.Helpers.EventLogHelper evLog, bool noSave = false)
        {
            // With noSave set or no grid, nothing is written and any existing layout file is kept.
            if (noSave || grid == null)
                return;
            try
            {
                var columns = grid.Columns.Select(c => new SortAndVisible { Name = c.Name, Index = c.Index, Width = c.Width, IsVisible = c.IsVisible }).ToList();
                string path = Plik(name, folder);
                // The directory is created on first save, and File.Create then replaces any
                // earlier layout in full.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var stream = File.Create(path))
                    new XmlSerializer(typeof(List<SortAndVisible>)).Serialize(stream, columns);
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd zapisu układu kolumn: " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
            }
        }

        public static void LoadTableOrder(string name, string folder, RadGridView grid, bralaVik.Helpers.EventLogHelper evLog)
        {
            string path = Plik(name, folder);
            if (grid == null || !File.Exists(path))
                return;
            try
            {
                List<SortAndVisible> columns;
                using (var stream = File.OpenRead(path))
                    columns = (List<SortAndVisible>)new XmlSerializer(typeof(List<SortAndVisible>)).Deserialize(stream);
                // Entries are applied in ascending saved Index so columns settle left to right.
                // Saved names missing from the grid are skipped, and grid columns missing from the
                // file keep their current width and visibility.
                foreach (var saved in columns.OrderBy(a => a.Index))
                {
                    if (!grid.Columns.Contains(saved.Name))
                        continue;
                    var column = grid.Columns[saved.Name];
                    column.Width = saved.Width;
                    column.IsVisible = saved.IsVisible;
                    int current = column.Index;
                    // A move happens only when the saved index fits the current column count. For
                    // example, a saved Index 7 on a grid that now has 5 columns leaves the column
                    // where it is, although its width and visibility are still applied.
                    if (current >= 0 && saved.Index >= 0 && saved.Index < grid.Columns.Count && current != saved.Index)
                        grid.Columns.Move(current, saved.Index);
                }
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd odczytu układu kolumn: " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
            }
        }

        public static void RemoveTableOrder(string name, string folder, RadGridView grid, bralaVik.Helpers.EventLogHelper evLog)
        {
            try
            {
                string path = Plik(name, folder);
                if (File.Exists(path))
                    File.Delete(path);
                // Deleting the file does not affect the open grid, so every column is made visible
                // again here; order and widths stay as they are.
                if (grid != null)
                    foreach (var column in grid.Columns)
                        column.IsVisible = true;
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd usuwania układu kolumn: " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
            }
        }

        public static void RemoveTableOrders(string folder, bralaVik.Helpers.EventLogHelper evLog)
        {
            try
            {
                string path = Folder(folder);
                // Deletes every .xml layout directly in that folder, which removes the layouts of
                // all grids saved under this folder name.
                if (Directory.Exists(path))
                    foreach (var file in Directory.GetFiles(path, "*.xml"))
                        File.Delete(file);
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd usuwania układów kolumn: " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
            }
        }

        /// <summary>Dokłada do menu kontekstowego siatki pozycje ukrywania / pokazywania kolumn.</summary>
        public static void ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            var grid = sender as RadGridView;
            if (grid == null || e.ContextMenu == null)
                return;
            foreach (var column in grid.Columns)
            {
                var current = column;
                // The label reflects visibility at the moment the menu opens, e.g. "Ukryj: Price"
                // for a visible column whose header is Price, and the click toggles that same
                // column.
                var item = new RadMenuItem((current.IsVisible ? "Ukryj: " : "Pokaż: ") + (string.IsNullOrEmpty(current.HeaderText) ? current.Name : current.HeaderText));
                item.Click += (s, a) => current.IsVisible = !current.IsVisible;
                e.ContextMenu.Items.Add(item);
            }
        }
    }
}
