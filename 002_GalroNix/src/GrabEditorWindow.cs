/*
 * Edits one ComponentsGrab on a scrollable picture box. Mouse handlers select components, draw a
 * rubber-band rectangle and drag the selection. Keyboard handlers cancel, select all or nudge.
 * Context-menu handlers lock, align, rotate, mirror and move components through the shared
 * clipboard, and the file handlers create, open and save the grab. Selection lives on each
 * component's Base.IsSelected. Drags work from snapshots taken at mouse-down and on the first move
 * (_prevSelections, _prevPositions), indexed like _grab.Components. The save button's Enabled
 * state doubles as the dirty flag. CheckSave must run before anything that replaces the grab or
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObdeNia;
using ObdeNia.Compiler;
using ObdeNia.Solution;


namespace GalroNix
{
    public partial class GrabEditorWindow : Form
    {
        /// <summary>
        /// Raised from the closing handler only after CheckSave has allowed the form to close.
        /// </summary>
        public Action FormClosed2;

        #region Globals

        /// <summary>
        /// The grab being edited; it is replaced wholesale by New and Open, so handlers must read
        /// it through this field rather than keep a reference.
        /// </summary>
        private ComponentsGrab _grab = new ComponentsGrab();

        /// <summary>
        /// Selection flags saved when a rectangle selection starts, so a Ctrl-drag can re-apply
        /// them on every move before adding the rectangle's contents.
        /// </summary>
        private List<bool> _prevSelections;
        /// <summary>
        /// Component positions captured on the first mouse move of a drag. It stays null for a
        /// plain click, which is how MouseUp tells a real move from a click and how Escape knows
        /// there is something to restore.
        /// </summary>
        private List<Point> _prevPositions;
        Point _mouseDownPos;

        private RectangleSelection _rectSelection = new RectangleSelection();

        /// <summary>
        /// True between a left press on a component and the release or Escape; it gates dragging in
        /// MouseMove.
        /// </summary>
        private bool _moveAllowed = false;

        /// <summary>
        /// Dirty flag stored in saveButton.Enabled. Setting it true appends " *" to the title, and
        /// setting it false removes a trailing " *", so the title must be set before the flag is
        /// cleared.
        /// </summary>
        bool _unsavedEdits
        {
            get 
            { 
                return saveButton.Enabled; 
            }
            set
            {
                if (value != saveButton.Enabled)
                {
                    saveButton.Enabled = value;

                    if (value)
                        Text = Text + " *";
                    else if (Text.EndsWith(" *"))
                        Text = Text.Substring(0, Text.Length - 2);
                }
            }
        }

        #endregion

        #region Constructor

        public GrabEditorWindow()
        {
            InitializeComponent();

            pictureBox1.BackColor = Glob.LevelColor;

            Text = "Grab Editor - new";
            // The save button starts enabled by default, so this disables it; the title has no "
            // *" to strip.
            _unsavedEdits = false;

            SetPictureBoxSizeAndInvalidate();

            FormClosing += GrabEditorWindow_FormClosing;
            // Resizing the form changes the panel's size, which is one input to the canvas size.
            Resize += (o, e) => SetPictureBoxSizeAndInvalidate();

            pictureBox1.MouseDown += pictureBox1_MouseDown;
            pictureBox1.MouseMove += pictureBox1_MouseMove;
            pictureBox1.MouseUp += pictureBox1_MouseUp;

            KeyDown += GrabEditorWindow_KeyDown;
        }

        /// <summary>
        /// Runs ifOk only when it is fine to discard the current grab: nothing is unsaved, the user
        /// answers No, or the save succeeds. Cancel, or closing the save dialog, skips ifOk. A grab
        /// without a file name asks for a path first.
        /// </summary>
        void CheckSave(Action ifOk)
        {
            if (_unsavedEdits)
            {
                DialogResult result = MessageBox.Show("Grab není uložen. Má se grab uložit?", "Varování", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    if (string.IsNullOrEmpty(_grab.FileName))
                    {
                        SaveFileDialog dialog = new SaveFileDialog();
                        dialog.Filter = Glob.GrabFilter;
                        dialog.InitialDirectory = Glob.GrabsPath;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            _grab.FileName = dialog.FileName;
                            _grab.SaveToFile(_grab.FileName);
                            _unsavedEdits = false;
                            ifOk();
                        }
                    }
                    else
                    {
                        _grab.SaveToFile(_grab.FileName);
                        _unsavedEdits = false;
                        ifOk();
                    }
                }
                else if (result == DialogResult.No)
                    ifOk();
            }
            else
                ifOk();
        }

        /// <summary>
        /// handling of new
        /// </summary>
        private void New_Click(object sender, EventArgs e)
        {
            CheckSave(() =>
            {
                _grab = new ComponentsGrab();

                Text = "Grab Editor - new";
                _unsavedEdits = false;

                SetPictureBoxSizeAndInvalidate();
            });
        }

        /// <summary>
        /// handling for opening
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            CheckSave(() =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = Glob.GrabFilter;
                dialog.InitialDirectory = Glob.GrabsPath;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _grab = new ComponentsGrab();
                    _grab.LoadFromFile(dialog.FileName, false);

                    Text = "Grab Editor - " + System.IO.Path.GetFileName(dialog.FileName);
                    _unsavedEdits = false;

                    SetPictureBoxSizeAndInvalidate();
                }
            });
        }

        /// <summary>
        /// Cancel is set first and cleared inside the callback. This works because CheckSave shows
        /// modal dialogs and runs the callback before this handler returns, so any refusal leaves
        /// the close cancelled.
        /// </summary>
        void GrabEditorWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            CheckSave(() =>
                {
                    e.Cancel = false;
                    if (FormClosed2 != null) FormClosed2();
                });
        }

        /// <summary>
        /// handling of saving
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            // With no file name yet, this behaves like Save As. Otherwise it saves in place, and
            // clearing the flag strips " *" from the existing title.
            if (string.IsNullOrEmpty(_grab.FileName))
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = Glob.GrabFilter;
                dialog.InitialDirectory = Glob.GrabsPath;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _grab.FileName = dialog.FileName;
                    _grab.SaveToFile(_grab.FileName);

                    Text = "Grab Editor - " + System.IO.Path.GetFileName(dialog.FileName);
                    _unsavedEdits = false;
                }
            }
            else
            {
                _grab.SaveToFile(_grab.FileName);
                _unsavedEdits = false;
            }
        }

        /// <summary>
        /// handling of saving as
        /// </summary>
        private void SaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Glob.GrabFilter;
            // Starts in the grabs folder for an unsaved grab, or preselects the current path.
            if (string.IsNullOrEmpty(_grab.FileName))
                dialog.InitialDirectory = Glob.GrabsPath;
            else
                dialog.FileName = _grab.FileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _grab.FileName = dialog.FileName;
                _grab.SaveToFile(_grab.FileName);

                Text = "Grab Editor - " + System.IO.Path.GetFileName(dialog.FileName);
                _unsavedEdits = false;
            }
        }

        #endregion

        // drawing every component
        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Components are drawn in list order, so later ones appear on top; MouseDown relies on
            // this when it picks the last hit.
            foreach (CydevioComponent kc in _grab.Components)
                kc.Draw(e.Graphics, AccessRole.Architect);

            if (_rectSelection.Enabled)
                _rectSelection.Draw(e.Graphics);
        }

        /// <summary>
        /// checking the size of picturebox
        /// </summary>
        void SetPictureBoxSizeAndInvalidate()
        {
            // The canvas width is the largest right edge of any component plus a 100 px margin,
            // and at least the panel width minus 10, minus 10 more when a vertical scrollbar
            // shows. The Concat keeps Max from running on an empty sequence. Example: a 652 px
            // panel with no scrollbar gives 642, and a component at X 700 with IconWidth 40 gives
            // 840, so the width becomes 840.
            int w = _grab.Components.Select(kc => kc.Base.Location.X + kc.Properties.IconWidth + 100).Concat(new[] { panel1.Width - 10 - (panel1.VerticalScroll.Visible ? 10 : 0) }).Max();
            // Same rule vertically, with a 50 px margin under the lowest icon.
            int h = _grab.Components.Select(kc => kc.Base.Location.Y + kc.Properties.IconHeight + 50).Concat(new[] { panel1.Height - 10 - (panel1.HorizontalScroll.Visible ? 10 : 0) }).Max();

            if (w != pictureBox1.Width)
                pictureBox1.Width = w;
            if (h != pictureBox1.Height)
                pictureBox1.Height = h;

            pictureBox1.Invalidate();
        }

        #region Mouse events

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // LastOrDefault picks the topmost component under the pointer, matching the paint
            // order.
            CydevioComponent kc = _grab.Components.LastOrDefault(i => i.IsAt(e.Location));

            if (e.Button == MouseButtons.Left)
            {
                // The comparison is exact, so Ctrl combined with another modifier is handled like
                // a plain click.
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (kc != null)
                        kc.Base.IsSelected = !kc.Base.IsSelected;
                }
                else
                {
                    // Clicking an already selected component keeps the group selected so the whole
                    // group can be dragged. Clicking elsewhere clears the selection first.
                    if (kc == null || !kc.Base.IsSelected)
                        _grab.Components.ForEach(i => i.Base.IsSelected = false);

                    if (kc != null)
                        kc.Base.IsSelected = true;
                }

                if (kc == null)
                {
                    // create a selection
                    _prevSelections = _grab.Components.Select(i => i.Base.IsSelected).ToList();

                    _rectSelection.StartSelection(e.Location);
                }
                else
                    _moveAllowed = true;

                pictureBox1.Invalidate();

                _mouseDownPos = e.Location;
                // The positions snapshot is reset so it is retaken lazily on the first move.
                _prevPositions = null;
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (kc != null)
                {
                    // A right-click on an unselected component makes it the only selection, so the
                    // context menu acts on it. A right-click on empty space clears the selection,
                    // and the Opening handler then shows the paste menu instead.
                    if (!kc.Base.IsSelected)
                    {
                        _grab.Components.ForEach(i => i.Base.IsSelected = false);
                        kc.Base.IsSelected = true;
                        pictureBox1.Invalidate();
                    }
                }
                else
                {
                    _grab.Components.ForEach(i => i.Base.IsSelected = false);
                    pictureBox1.Invalidate();
                }
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_rectSelection.Enabled)
                {
                    _rectSelection.EndPoint = e.Location;

                    // The selection is rebuilt from scratch on each move so components leave it
                    // again when the rectangle shrinks. Without Ctrl it starts empty; with Ctrl it
                    // starts from the mouse-down snapshot.
                    if (Control.ModifierKeys != Keys.Control)
                        _grab.Components.ForEach(i => i.Base.IsSelected = false);
                    else
                        _grab.Components.ForEach((kc, i) => kc.Base.IsSelected = _prevSelections[i]);

                    _grab.Components.Where(i => i.IsIn(_rectSelection.Selection)).ToList().ForEach(i => i.Base.IsSelected = true);
                }
                else if (_moveAllowed)
                {
                    pictureBox1.Cursor = Cursors.SizeAll;

                    if (_prevPositions == null)
                        _prevPositions = _grab.Components.Select(kc => kc.Base.Location).ToList();

                    // Each selected component goes to its snapshot position plus the total pointer
                    // offset since mouse-down, clamped at 0. Example: snapshot (10,30), press at
                    // (100,100) and pointer now at (60,120) give (max(0,-30), 50) = (0,50).
                    _grab.Components.ForEach((kc, i) =>
                        {
                            if (kc.Base.IsSelected)
                                kc.Base.Location = new Point(Math.Max(0, _prevPositions[i].X + e.Location.X - _mouseDownPos.X), Math.Max(0, _prevPositions[i].Y + e.Location.Y - _mouseDownPos.Y));
                        });
                }

                pictureBox1.Invalidate();
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_rectSelection.Enabled)
                {
                    _rectSelection.StopSelection(e.Location);
                    pictureBox1.Invalidate();
                }
                else if (_moveAllowed)
                {
                    _moveAllowed = false;

                    // Only a drag that actually moved, which left a snapshot, marks the grab
                    // dirty; the canvas may need to grow to fit new positions.
                    if (_prevPositions != null)
                        _unsavedEdits = true;

                    SetPictureBoxSizeAndInvalidate();
                }

                pictureBox1.Cursor = Cursors.Default;
            }
        }

        private void GrabEditorWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape abandons a rectangle selection, clears the selection and puts a dragged
                // group back at its snapshot positions.
                _rectSelection.Enabled = false;
                _grab.Components.ForEach(kc => kc.Base.IsSelected = false);
                if (_moveAllowed)
                {
                    if (_prevPositions != null)
                        _grab.Components.ForEach((kc, i) => kc.Base.Location = _prevPositions[i]);
                    _prevPositions = null;
                    _moveAllowed = false;
                    pictureBox1.Cursor = Cursors.Default;
                }

                SetPictureBoxSizeAndInvalidate();
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                _grab.Components.ForEach(kc => kc.Base.IsSelected = true);
                pictureBox1.Invalidate();
            }
            else if (new[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down }.Contains(e.KeyCode))
            {
                List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();
                if (selection.Any())
                {
                    // Ctrl moves 20 px per key press and a plain arrow moves 1 px, clamped at 0.
                    // Example: Ctrl+Left on X 15 gives dx -20, so X becomes 0.
                    int mod = e.Modifiers == Keys.Control ? 20 : 1;
                    int dx = (e.KeyCode == Keys.Left ? -mod : 0) + (e.KeyCode == Keys.Right ? mod : 0);
                    int dy = (e.KeyCode == Keys.Up ? -mod : 0) + (e.KeyCode == Keys.Down ? mod : 0);
                    selection.ForEach(kc => kc.Base.Location = new Point(Math.Max(0, kc.Base.Location.X + dx), Math.Max(0, kc.Base.Location.Y + dy)));

                    _unsavedEdits = true;
                    SetPictureBoxSizeAndInvalidate();
                }
            }
        }

        #endregion

        #region Context menu handling

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();
            // The lock item is shown checked only when every selected component is locked.
            if (selection.Any())
                lockToolStripMenuItem.Checked = selection.All(kc => kc.Base.IsLocked);
            else
            {
                // With nothing selected this menu is suppressed. The paste menu opens at the
                // cursor instead, with paste enabled only if the clipboard text parses into a grab
                // that has at least one component.
                e.Cancel = true;

                string txt = ObdeNia.Clipboard.ClipboardManager.Get();
                ComponentsGrab grb = new ComponentsGrab();
                pasteToolStripMenuItem.Enabled = !string.IsNullOrEmpty(txt) && grb.LoadFromString(txt) && grb.Components.Any();

                contextMenuStrip2.Show(Cursor.Position);
            }
        }

        private void lockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();
            // If any selected component is unlocked, all of them are locked; only when all are
            // locked does this unlock them.
            bool toLock = !selection.All(kc => kc.Base.IsLocked);

            selection.ForEach(kc => { kc.Base.IsLocked = toLock; });

            _unsavedEdits = true;

            pictureBox1.Invalidate();
        }

        private void horizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();

            // Aligns the top edges of the selection to the smallest Y among them.
            int minY = selection.Min(kc => kc.Base.Location.Y);
            selection.ForEach(kc => kc.Base.Location.Y = minY);

            _unsavedEdits = true;

            SetPictureBoxSizeAndInvalidate();
        }

        private void vertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();

            // Aligns on X minus rectBefore, so each component keeps its own rectBefore offset.
            // Example: A at X 50 with rectBefore 10 and B at X 30 with rectBefore 0 give a minimum
            // of 30, so A moves to 40 and B stays at 30.
            int minX = selection.Min(kc => kc.Base.Location.X - kc.Properties.rectBefore);
            selection.ForEach(kc => kc.Base.Location.X = minX + kc.Properties.rectBefore);

            _unsavedEdits = true;

            SetPictureBoxSizeAndInvalidate();
        }

        private void vertSpacesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sorted by Y, the first and last components stay in place. With two or fewer there is
            // nothing between them to spread.
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).OrderBy(kc => kc.Base.Location.Y).ToList();
            if (selection.Count <= 2)
                return;

            int minY = selection.First().Base.Location.Y;
            int maxY = selection.Last().Base.Location.Y + selection.Last().Properties.IconHeight;
            int height = selection.Select(kc => kc.Properties.IconHeight).Sum();

            // The free height is the span from the top of the first to the bottom of the last,
            // minus all icon heights, split evenly over count - 1 gaps. Example: Y 0, 10 and 100
            // with heights of 20 give (120 - 0 - 60) / 2 = 30, so the middle one goes to 0 + 20 +
            // 30 = 50.
            float space = (float)(maxY - minY - height) / (selection.Count - 1);
            int extra = 0;
            for (int it = 1; it < selection.Count - 1; it++)
            {
                extra += selection[it - 1].Properties.IconHeight;
                // Middle components stay between the fixed first and last ones, so the canvas size
                // does not change and a repaint is enough.
                selection[it].Base.Location.Y = minY + extra + (int)(space * it);
            }

            _unsavedEdits = true;

            pictureBox1.Invalidate();
        }

        private void rotateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();
            selection.ForEach(kc => kc.Rotate());

            _unsavedEdits = true;

            pictureBox1.Invalidate();
        }

        private void mirrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).ToList();
            selection.ForEach(kc => kc.Mirror());

            _unsavedEdits = true;

            pictureBox1.Invalidate();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy must run first, because delete removes the selected components it reads from.
            copyToolStripMenuItem_Click(null, null);
            deleteToolStripMenuItem_Click(null, null);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComponentsGrab grb = _grab.Copy();

            // Starts from a copy of the current grab and replaces its list with new
            // CydevioComponent objects built from each selected one; the result goes to the
            // clipboard.
            List<CydevioComponent> selection = _grab.Components.Where(kc => kc.Base.IsSelected).Select(kc => new CydevioComponent(kc)).ToList();
            grb.LoadList(selection);

            ObdeNia.Clipboard.ClipboardManager.Set(grb);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deleting keeps every unselected component and reloads the grab with just those.
            List<CydevioComponent> selection = _grab.Components.Where(kc => !kc.Base.IsSelected).ToList();
            _grab.LoadList(selection);

            _unsavedEdits = true;

            SetPictureBoxSizeAndInvalidate();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string txt = ObdeNia.Clipboard.ClipboardManager.Get();

            ComponentsGrab grb = new ComponentsGrab();
            if (!string.IsNullOrEmpty(txt) && grb.LoadFromString(txt) && grb.Components.Any())
            {
                // Pasted components are shifted so their top-left bound lands on the target point,
                // keeping their layout relative to each other. Example: (200,150) and (260,150)
                // pasted at (40,60) become (40,60) and (100,60).
                int minX = grb.Components.Min(kc => kc.Base.Location.X);
                int minY = grb.Components.Min(kc => kc.Base.Location.Y);

                // From the context menu the target is where that menu opened; from the toolbar or
                // Ctrl+V it is the current cursor position.
                Point p = pictureBox1.PointToClient(sender == pasteToolStripMenuItem ? contextMenuStrip2.Location : Cursor.Position);
                grb.Components.ForEach(kc => kc.Base.Location = new Point(Math.Max(0, kc.Base.Location.X - minX + p.X), Math.Max(0, kc.Base.Location.Y - minY + p.Y)));

                // The pasted components become the only selection, so they can be dragged or
                // nudged straight away.
                grb.Components.ForEach(kc => kc.Base.IsSelected = true);

                _grab.Components.ForEach(kc => kc.Base.IsSelected = false);
                _grab.Components.AddRange(grb.Components);

                _unsavedEdits = true;

                SetPictureBoxSizeAndInvalidate();
            }
        }

        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ObdeNia.Clipboard.ClipboardManager.Set(_grab.Copy());
        }

        #endregion

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
