using allegro_api.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki
{
    /// <summary>
    /// Picks an Allegro category from the tree built by the offers window. The search goes through
    /// the flat category list (lCategories), by name or by category number, and marks the matching
    /// nodes in the tree. Id holds the chosen category, empty when nothing was clicked.
    /// </summary>
    public partial class a_kategorie_drzewko_allegro : RadForm
    {
        private Color originalNodeColor;
        private readonly Dictionary<string, RadTreeNode> nodesById = new Dictionary<string, RadTreeNode>();
        #region Właściwości
        public string Id { get; set; } = string.Empty;
        public string Nazwa { get; set; } = string.Empty;
        public List<AllegroKategorieViewModel> lCategories { get; set; } = new List<AllegroKategorieViewModel>();
        public RadTreeNode AllegroNode { get; set; }

        #endregion
        public a_kategorie_drzewko_allegro(RadTreeNode allegroNode)
        {
            InitializeComponent();

            //Klonujemy NODA żeby nie przemieszczał się w drzewach
            AllegroNode = allegroNode != null ? (RadTreeNode)allegroNode.Clone() : null;
        }

        private void a_kategorie_drzewko_allegro_Load(object sender, EventArgs e)
        {
            try
            {
                if (AllegroNode != null && AllegroNode.Nodes.Count > 0)
                {
                    rTVCategories.Nodes.Add(AllegroNode);
                    originalNodeColor = rTVCategories.Nodes[0].BackColor;
                    Indeksuj(AllegroNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Indeksuj(RadTreeNode treeNode)
        {
            if (treeNode.Tag != null)
            {
                nodesById[treeNode.Tag.ToString()] = treeNode;
            }
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                Indeksuj(node);
            }
        }

        private void rTVCategories_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            gBKat.Text = e.Node.FullPath;
            Nazwa = e.Node.Text;
            Id = e.Node.Tag.ToString();
        }

        private void butZapisz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSearchBox_Enter(object sender, EventArgs e)
        {
            if (txtSearchBox.Text == "Wpisz szukaną kategorię")
            {
                txtSearchBox.Text = string.Empty;
            }
        }

        private void txtSearchBox_TextChanged(object sender, EventArgs e)
        {
            foreach (RadTreeNode item in rTVCategories.Nodes)
            {
                item.BackColor = originalNodeColor;
                item.Collapse();
                a_kategorie_drzewko.ClearRecursive(item, originalNodeColor);
            }

            string szukaj = txtSearchBox.Text.Trim();
            if (string.IsNullOrEmpty(szukaj) || lCategories == null)
            {
                return;
            }

            // A number finds the category with that id, any other text the categories whose name
            // holds it; every parent of a match is expanded so the match shows.
            foreach (var kategoria in lCategories.Where(a => a.Id == szukaj || (a.Name != null && a.Name.ToLower().Contains(szukaj.ToLower()))))
            {
                RadTreeNode node;
                if (nodesById.TryGetValue(kategoria.Id, out node))
                {
                    node.BackColor = Color.Yellow;
                    for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                    {
                        parent.Expand();
                    }
                }
            }
        }
    }
}
