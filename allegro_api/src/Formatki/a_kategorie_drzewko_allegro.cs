/*
 * Extends the category picker with a search by category number: after the base search handler
 * runs, text that exactly matches an Id in lCategories highlights the matching tree nodes in
 * yellow and expands their ancestors.
 */
using allegro_api.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki
{
    /// <summary>
    /// The category picker of a_kategorie_drzewko over the Allegro category tree of the offers window.
    /// Besides the name search, a category number from the flat list (lCategories) marks that category.
    /// </summary>
    public class a_kategorie_drzewko_allegro : a_kategorie_drzewko
    {
        /// <summary>
        /// The id search never fires while this list is empty or null.
        /// </summary>
        public List<AllegroKategorieViewModel> lCategories { get; set; } = new List<AllegroKategorieViewModel>();

        public a_kategorie_drzewko_allegro(RadTreeNode allegroNode) : base(allegroNode)
        {
            Name = "a_kategorie_drzewko_allegro";
            Text = "Kategorie Allegro";
        }

        protected override void txtSearchBox_TextChanged(object sender, EventArgs e)
        {
            base.txtSearchBox_TextChanged(sender, e);
            string szukaj = ((RadTextBox)sender).Text.Trim();
            if (lCategories != null && lCategories.Any(a => a.Id == szukaj))
            {
                Zaznacz(ERPNode, szukaj);
            }
        }

        private static void Zaznacz(RadTreeNode treeNode, string id)
        {
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                // Matches only when Tag is a string equal to the id, so a non-string Tag never
                // matches.
                if (id.Equals(node.Tag))
                {
                    node.BackColor = Color.Yellow;
                    // Every ancestor up to the root is expanded so the highlighted node is
                    // visible.
                    for (System.Windows.Forms.TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                    {
                        parent.Expand();
                    }
                }
                // The walk continues past a match, so nodes tagged with the id are marked at any
                // depth, but the starting node itself is never checked.
                Zaznacz(node, id);
            }
        }
    }
}
