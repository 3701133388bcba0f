using System;
using Telerik.WinControls;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki
{
    public partial class a_kategorie_drzewko : RadForm
    {
        private Color originalNodeColor;
        #region Właściwości
        public string AppEmo { get; set; }
        public string Id { get; set; } = string.Empty;
        public string Nazwa { get; set; } = string.Empty;
        public string Rodzic { get; set; } = string.Empty;
        public string Rodzic2 { get; set; } = string.Empty;
        public RadTreeNode ERPNode { get; set; }

        #endregion
        public a_kategorie_drzewko(RadTreeNode erpNode)
        {
            InitializeComponent();

            //Klonujemy NODA żeby nie przemieszczał się w drewsach
            ERPNode = (RadTreeNode)erpNode.Clone();

        }

        private void a_kategorie_drzewko_Load(object sender, EventArgs e)
        {
            try
            {
                //Dodajemy katalog główny z kategoriami
                if (ERPNode != null && ERPNode.Nodes.Count > 0)
                {
                    rTVCategories.Nodes.Add(ERPNode);
                    // The first root's back colour is taken as the default that every cleared or
                    // non-matching node goes back to.
                    originalNodeColor = rTVCategories.Nodes[0].BackColor;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void rTVCategories_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            gBKat.Text = e.Node.FullPath;
            Nazwa = e.Node.Text;
            // Tag is expected to hold the category id; a node without a tag throws here.
            Id = e.Node.Tag.ToString();
            Rodzic = string.Empty;
            Rodzic2 = string.Empty;

            if(e.Node.Parent != null)
            {
                Rodzic = e.Node.Parent.Tag.ToString();
            }
            // Rodzic and Rodzic2 are only filled when the parents exist; otherwise they stay empty
            // after the reset above.
            if(e.Node.Parent != null && e.Node.Parent.Parent != null)
            {
                Rodzic2 = e.Node.Parent.Parent.Tag.ToString();
            }


        }

        private void butZapisz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSearchBox_Enter(object sender, EventArgs e)
        {
            // Only the exact placeholder text is cleared, so text the user typed survives focusing
            // the box again.
            if(txtSearchBox.Text == "Wpisz szukaną kategorię")
            {
                txtSearchBox.Text = string.Empty;
            }
        }

        //To szuka rekurencyjnie w dół w wezałach
        public static bool FindRecursive(RadTreeNode treeNode, Color originalNodeColor, string SearchText)
        {
            bool nChild = false;
            bool isChild = false;

            // Each level reports upward whether any descendant matched, so a match deep in the
            // tree highlights and expands every ancestor on the path to it.
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                bool isNodeMatch = false;

                // Sprawdzanie, czy bieżący węzeł zawiera tekst do wyszukania i zmienianie jego koloru (lub innych właściwości).
                if (node.Text.ToLower().Contains(SearchText.ToLower()))
                {
                    node.BackColor = Color.Yellow;  // Zmieniamy kolor tła znalezionego węzła.
                    isNodeMatch = true;
                    nChild = true; // zmieniamy zmienną która sygnalizuje, że któreś dziecko spełniło warunki wyszukiwania

                }
                else
                {
                    node.BackColor = originalNodeColor;  // Przywracamy oryginalny kolor tła węzła.
                }

                // Sprawdza, czy bieżący węzeł ma dzieci, i przeszukuje je
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    // The child result must be taken before this node's colour is settled, because
                    // a non-matching node is still painted yellow when something below it matched.
                    isChild = FindRecursive(node, originalNodeColor, SearchText);

                    //jeżeli bezpośredni biorzeczny ma ranvnież spełnia warunki to wszyskie dzieci szukają w górę featrure 01->001->0001
                    if (isNodeMatch || isChild)
                    {
                        isNodeMatch = true;
                        nChild = true;
                        node.BackColor = Color.Yellow;
                        node.Expanded = true; // Rozwijanie rodzica znalezionego węzła, aby ujawnić wyszukiwany węzeł.
                    }
                    else
                    {
                        node.Expanded = false; // Zwijanie rodzica, jeśli nie zawiera szukanego tekstu.
                    }
                }

            }
            // A match in this node or any node below it gives true.
            return nChild; // Zwraca true, jeśli znaleziono pasujący węzeł i podjęto jakieś działania.
        }

        public static void ClearRecursive(RadTreeNode treeNode, Color originalNodeColor)
        {
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                node.BackColor = originalNodeColor;
                node.Collapse();
                ClearRecursive(node, originalNodeColor);
            }
        }


        protected virtual void txtSearchBox_TextChanged(object sender, EventArgs e)
        {
            //To czyści całe drzewo aby można było zmienić kolega wybranych node na Yellow
            RadTreeNodeCollection myTreeNodes = rTVCategories.Nodes;
            // Every node is reset first, so highlights and expansions from the previous search
            // text never linger when the text changes or is cleared.
            foreach (RadTreeNode item in myTreeNodes)
            {
                item.BackColor = originalNodeColor;
                item.Collapse();
                ClearRecursive(item, originalNodeColor);
            }

            //To uruchamiamy tylko jeżeli tekst nie jest pusty
            if (string.IsNullOrEmpty(txtSearchBox.Text) == false)
            {
                foreach (RadTreeNode item in myTreeNodes)
                {
                    if (item.Text.ToLower().Contains(txtSearchBox.Text.ToLower()))
                    {
                        item.BackColor = Color.Yellow;
                    }

                    // The root's own expansion comes only from its descendants; a root whose text
                    // alone matches is highlighted but stays collapsed.
                    item.Expanded = FindRecursive(item, originalNodeColor, txtSearchBox.Text);
                }
            }

        }
    }
}
