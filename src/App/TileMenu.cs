/*
 * Builds a side panel of tiles, keeping each added control in tiles under a key. Button tiles
 * share one colour set, padding and border. SetColors and SetTileStyle restyle the buttons already
 * added, and AddControl styles each new one. Selection is tracked by key: a button click goes to
 * SelectTile. SelectTile activates the buttons whose Name equals the selected key, deactivates the
 * rest and may raise TileSelected. Labels, spacers and pictures are stored too but are never
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Side menu of tiles. Tiles docked to the same side stack outward in the order they are
    /// added: the last one added lies at the edge.
    /// </summary>
    public sealed class TileMenu : Panel
    {
        /// <summary>
        /// Adding a key again replaces its entry here, while the earlier control stays on the
        /// panel.
        /// </summary>
        private readonly Dictionary<string, Control> tiles = new Dictionary<string, Control>();
        /// <summary>
        /// Holds back, border, text, hover border, hover, disabled and active, in the order
        /// StyleTile passes them on. Until SetColors runs, all seven are the default empty Color.
        /// </summary>
        private Color[] colors = new Color[7];
        private Padding tilePadding = Padding.Empty;
        private ButtonBorderStyle tileBorder = ButtonBorderStyle.None;
        private bool allowDeselect;
        /// <summary>
        /// An empty string means nothing is selected.
        /// </summary>
        private string selectedKey = "";

        public delegate void TileSelectedHandler(object sender, string key);

        /// <summary>
        /// Raised when a tile is selected, with the tile's key.
        /// </summary>
        public event TileSelectedHandler TileSelected;

        public void SetColors(Color back, Color border, Color text, Color hoverBorder, Color hover, Color disabled, Color active)
        {
            // Restyles tiles already added, so colours can be set before or after adding tiles.
            colors = new Color[] { back, border, text, hoverBorder, hover, disabled, active };
            BackColor = back;
            ForeColor = text;
            foreach (Control tile in tiles.Values)
                StyleTile(tile);
        }

        /// <summary>
        /// Padding and border of the button tiles; allowDeselect lets a second tap on the selected
        /// tile clear the selection.
        /// </summary>
        public void SetTileStyle(Padding padding, ButtonBorderStyle border, bool allowDeselect)
        {
            tilePadding = padding;
            tileBorder = border;
            this.allowDeselect = allowDeselect;
            foreach (Control tile in tiles.Values)
                StyleTile(tile);
        }

        public Control AddTile(TileKind kind, DockStyle dock, string key, string text, string line2, string line3, int height, bool selected, bool centered, bool capital)
        {
            Control tile;
            if (kind == TileKind.Label)
            {
                // With capital the shown text is upper-cased and the flag is passed on to the
                // label. line3 is used only by buttons.
                DesignLabel label = new DesignLabel(key, capital ? text.ToUpper() : text, capital, line2);
                label.SetTextStyle(LayoutHelper.CreateFont(11f, FontStyle.Regular), centered ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft, 8);
                tile = label;
            }
            else
            {
                DesignButton button = new DesignButton(key, capital ? text.ToUpper() : text, line2, line3);
                // Only buttons get the click handler, so labels never start a selection.
                button.AddClickHandler(new EventHandler(Tile_Click));
                tile = button;
            }
            // Name doubles as the key: Tile_Click passes it to SelectTile, and SelectTile compares
            // it to set IsActive.
            tile.Name = key;
            tile.Height = height;
            AddControl(key, tile, dock);
            // force selects the tile even when it is disabled, and no TileSelected is raised while
            // building the menu.
            if (selected)
                SelectTile(key, true, false);
            return tile;
        }

        public Control AddTile(TileKind kind, DockStyle dock, int height, string name)
        {
            // A transparent panel of the given height serves as spacing, stored under name.
            Panel spacer = new Panel();
            spacer.BackColor = Color.Transparent;
            spacer.Height = height;
            return AddControl(name, spacer, dock);
        }

        public Control AddTile(TileKind kind, DockStyle dock, int height, Bitmap image, Size size)
        {
            return AddTile(kind, dock, height, image, size, Color.Transparent, BorderStyle.None);
        }

        public Control AddTile(TileKind kind, DockStyle dock, int height, Bitmap image, Size size, Color back, BorderStyle border)
        {
            PictureBox picture = new PictureBox();
            picture.Image = image;
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.MinimumSize = size;
            picture.Height = height;
            picture.BackColor = back;
            picture.BorderStyle = border;
            // Picture keys come from the current count, e.g. with three tiles already added the
            // key is "image3"; an existing "image3" entry would be replaced.
            return AddControl("image" + tiles.Count, picture, dock);
        }

        public void SetTileImages(string key, Bitmap normal, Bitmap pressed)
        {
            // Only button tiles take images; unknown keys and other kinds are ignored.
            DesignButton button = GetTile(key) as DesignButton;
            if (button != null)
                button.SetImages(normal, pressed);
        }

        public void SetTileEnabled(string key, bool enabled)
        {
            Control tile = GetTile(key);
            if (tile != null)
                tile.Enabled = enabled;
        }

        /// <summary>
        /// Selects a button tile. A disabled tile is selected only with force; raiseEvent raises
        /// TileSelected.
        /// </summary>
        public void SelectTile(string key, bool force, bool raiseEvent)
        {
            DesignButton button = GetTile(key) as DesignButton;
            // Unknown keys and non-button tiles leave the selection unchanged.
            if (button == null || (!button.Enabled && !force))
                return;
            // Tapping the selected tile again with allowDeselect clears the selection: no button
            // stays active, and TileSelected receives "".
            if (allowDeselect && key == selectedKey)
                key = "";
            selectedKey = key;
            foreach (Control tile in tiles.Values)
            {
                if (tile is DesignButton)
                    ((DesignButton)tile).IsActive = tile.Name == key;
            }
            if (raiseEvent && TileSelected != null)
                TileSelected(this, key);
        }

        private Control GetTile(string key)
        {
            Control tile;
            // A missing key leaves tile null, which every caller checks.
            tiles.TryGetValue(key, out tile);
            return tile;
        }

        private Control AddControl(string key, Control tile, DockStyle dock)
        {
            tile.Dock = dock;
            tiles[key] = tile;
            StyleTile(tile);
            Controls.Add(tile);
            return tile;
        }

        private void StyleTile(Control tile)
        {
            DesignButton button = tile as DesignButton;
            if (button == null)
                return;
            // Non-button tiles keep their own colours.
            button.SetColors(colors[0], colors[1], colors[2], colors[3], colors[4], colors[5], colors[6]);
            button.SetBorder(tileBorder, tilePadding);
        }

        private void Tile_Click(object sender, EventArgs e)
        {
            // Clicks pass force false, so a disabled button is not selected by a click, and they
            // raise TileSelected.
            SelectTile(((Control)sender).Name, false, true);
        }
    }
}
