/*
 * Draws a tab strip with gradient headers, a highlighted selected tab, and optional icons from the
 * ImageList. OnPaintBackground fills the header band across the whole strip. OnPaint then works
 * through every tab: from GetTabRect and Alignment it derives a page rectangle, an icon rectangle
 * and a text rectangle, and passes the page rectangle to PaintBackground. PaintBackground picks
 * the selected or header color and layers gradients through PaintGradient. Colors and string
 * formats are fields set in the constructor and exposed as properties, and most setters call
 * Refresh so a change shows at once. The custom drawing depends on ControlStyles.UserPaint, which
 * the Style setter turns on for Custom and off for other values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Calmera.Aweg.Client {
    /// <summary>
    ///  Класс, описывающий закладки формы, изменяет их цвет на тех, что требуются..
    /// </summary>
    [ToolboxBitmap(typeof(TabControl))]
    public class NewTabControl : TabControl {
        /// <summary>
        ///  Стиль закладки
        /// </summary>
        private NewTabControlStyle _style;
        /// <summary>
        /// Формат строки для центрированного текста.
        /// </summary>
        private StringFormat _stringFormat;
        /// <summary>
        /// Формат строки для текста, выравненного с левой стороны.
        /// </summary>
        private StringFormat _stringFormatLeft;
        /// <summary>
        /// Светлый цвет хедера.
        /// </summary>
        private Color _headerLightColor;
        /// <summary>
        /// Темный цвет хедера.
        /// </summary>
        private Color _headerDarkColor;
        /// <summary>
        /// Цвет линии хедера.
        /// </summary>
        private Color _headerLineColor;
        /// <summary>
        /// Светлый выбранный цвет.
        /// </summary>
        private Color _selectedLightColor;
        /// <summary>
        /// Темный выбранный цвет.
        /// </summary>
        private Color _selectedDarkColor;
        /// <summary>
        /// Цвет текста выбранной закладки.
        /// </summary>
        private Color _foreColorSelected;
        /// <summary>
        /// Цвет текста.
        /// </summary>
        private Color _foreColor;

        /// <summary>
        /// Конструктор, задающий все первоначальные значения.
        /// </summary>
        public NewTabControl() {
            if (_style == NewTabControlStyle.Custom) {
                SetStyle(ControlStyles.UserPaint, true);
            }
            // Double buffering draws into an off-screen buffer, so the layered gradient fills do
            // not flicker on screen.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The header band spans the full Width, so a resize must repaint the whole control,
            // not only the newly exposed edge.
            ResizeRedraw = true;
            // Centered format used for tab text when there is no ImageList; TextAligment,
            // TextLineAligment and TextFormatFlags edit only this object.
            _stringFormat = new StringFormat {
                FormatFlags = StringFormatFlags.LineLimit, 
                Alignment = StringAlignment.Center, 
                LineAlignment = StringAlignment.Center
            };
            // The left-aligned format is used for every tab when there is an ImageList.
            _stringFormatLeft = new StringFormat {
                FormatFlags = StringFormatFlags.LineLimit, 
                Alignment = StringAlignment.Near, 
                LineAlignment = StringAlignment.Center
            };
            // Every tab's gradient is layered over _headerLightColor, and its base color is
            // _headerDarkColor, or _selectedDarkColor for the selected tab.
            _headerLightColor = Color.FromArgb(81, 107, 155);
            _headerDarkColor = Color.FromArgb(43, 69, 117);
            _headerLineColor = Color.FromArgb(150, 150, 150);
            _selectedDarkColor = Color.FromArgb(255, 171, 63);
            _selectedLightColor = Color.FromArgb(200, 230, 238, 249);
            _foreColorSelected = Color.White;
            _foreColor = Color.Black;
            // Matches _headerDarkColor, so the area around the tab headers blends with the strip.
            BackColor = Color.FromArgb(43, 69, 117);
        }
        /// <summary>
        /// Перекрытый метод задающий новые цвета.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) {
            // The base call runs first so the default background is laid down before the header
            // band is painted over it.
            base.OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            Rectangle r = Rectangle.Empty;
            switch (Alignment) {
                case TabAlignment.Top:
                    r = new Rectangle(0, 0, Width, ItemSize.Height);
                    // Index -1 marks the whole strip rather than a tab, so PaintBackground never
                    // gives it the selected color.
                    PaintBackground(g, r, -1);
                    break;
                case TabAlignment.Bottom:
                    r = new Rectangle(0, Height - ItemSize.Height, Width, ItemSize.Height);
                    PaintBackground(g, r, -1);
                    break;
                case TabAlignment.Left:
                    // For left tabs the strip is ItemSize.Height wide and Height tall, filled flat
                    // with no gradient. Right alignment has no case here, so only the base
                    // background is drawn.
                    r = new Rectangle(0, 0, ItemSize.Height - 1, Height);
                    using (SolidBrush brush = new SolidBrush(_headerDarkColor)) {
                        g.FillRectangle(brush, r);
                    }
                    using (Pen pen = new Pen(_headerLineColor, 1)) {
                        // The line at x = ItemSize.Height - 1 separates the strip from the page
                        // area, and the line at x = 0 closes the outer edge.
                        g.DrawLine(pen, ItemSize.Height - 1, 0, ItemSize.Height - 1, Height - 1);
                        g.DrawLine(pen, 0, 0, 0, Height - 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Закрашивает новые хедеры закладок.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            if (TabCount > 0) {
                // With TabCount 0 nothing is drawn. Each pass computes rectangles for one tab and
                // paints it completely before moving on.
                for (int t = 0; t < TabCount; t++) {
                    Graphics g = e.Graphics;
                    Rectangle rc = GetTabRect(t);
                    TabPage page = TabPages[t];
                    Rectangle rp = Rectangle.Empty;
                    Rectangle ri = Rectangle.Empty;
                    Rectangle rt = Rectangle.Empty;
                    switch (Alignment) {
                        case TabAlignment.Top:
                            // The first and last tabs keep rc.X and lose one pixel of width. Inner
                            // tabs shift one pixel left and grow one pixel, so neighbouring
                            // borders overlap. For example, rc X=100, W=80 gives rp X=99, W=81.
                            // The Y - 2 lifts the header two pixels.
                            if (t == 0 || t == TabCount - 1) {
                                rp = new Rectangle(rc.X, rc.Y - 2, rc.Width - 1, rc.Height);
                            }
                            else {
                                rp = new Rectangle(rc.X - 1, rc.Y - 2, rc.Width + 1, rc.Height);
                            }
                            if (ImageList != null) {
                                // The icon is centered horizontally using integer halves. For
                                // example, rp X=99, W=81 with a 16-pixel icon gives 99 + (40 - 8)
                                // = 131.
                                ri = new Rectangle((rp.X + (rp.Width / 2 - ImageList.ImageSize.Width / 2)), rp.Top, ImageList.ImageSize.Width, ImageList.ImageSize.Height);
                                // ri.Top already contains rp.Y. The text line is 15 pixels high.
                                rt = new Rectangle(rp.X, (ri.Top + ri.Height + 2), rp.Width - 1, 15);
                            }
                            else {
                                rt = rp;
                            }
                            break;
                        case TabAlignment.Bottom:
                            if (t == 0 || t == TabCount - 1) {
                                rp = new Rectangle(rc.X, rc.Y + 2, rc.Width - 1, rc.Height - 1);
                                ri = new Rectangle((rp.X + (rp.Width / 2 - 16)), rp.Top, 32, 32);
                                rt = new Rectangle(rp.X, (rp.Y + 33), rp.Width - 1, 15);
                            }
                            else {
                                rp = new Rectangle(rc.X - 1, rc.Y + 2, rc.Width + 1, rc.Height - 1);
                                ri = new Rectangle((rp.X + (rp.Width / 2 - 16)), rp.Top, 32, 32);
                                rt = new Rectangle(rp.X, (rp.Y + 33), rp.Width - 2, 15);
                            }
                            break;
                        case TabAlignment.Left:
                            // The icon sits 5 pixels from the left and is centered vertically; the
                            // text starts 2 pixels right of it in a 16-pixel band. For example, rp
                            // X=0, Y=0, W=99, H=30 with a 16-pixel icon gives ri X=5, Y=7, and rt
                            // X=23, Y=7, W=76.
                            rp = new Rectangle(rc.X - 2, rc.Y - 2, rc.Width - 1, rc.Height);
                            if (ImageList != null) {
                                ri = new Rectangle((rp.X + 5), (rp.Y + (rp.Height / 2 - ImageList.ImageSize.Height / 2)), ImageList.ImageSize.Width, ImageList.ImageSize.Height);
                                rt = new Rectangle((ri.X + ri.Width + 2), (rp.Y + (rp.Height / 2 - 8)), (rp.Right - ri.X - ri.Width - 2), 16);
                            }
                            else {
                                ri = Rectangle.Empty;
                                // Without icons the text takes the whole tab rectangle.
                                rt = rp;
                            }
                            break;
                    }
                    // The background is painted before the text and icon so they land on top of
                    // it.
                    PaintBackground(g, rp, t);
                    // Unselected tabs use the ForeColor property, which returns _foreColor rather
                    // than the base control's color.
                    Color foreColor = SelectedIndex == t ? _foreColorSelected : ForeColor;
                    SolidBrush brush = new SolidBrush(foreColor);
                    if (ImageList != null) {
                        // When there is an ImageList, every tab's text goes in the place beside or
                        // below the icon, also for a tab with only an ImageKey or no image.
                        g.DrawString(page.Text, Font, brush, rt, _stringFormatLeft);
                    }
                    else {
                        g.DrawString(page.Text, Font, brush, rt, _stringFormat);
                    }
                    // A brush is created per tab, so it is disposed within the same pass.
                    brush.Dispose();
                    if (ImageList != null) {
                        // ImageIndex takes precedence over ImageKey. When neither is set, no icon
                        // is drawn but the text still uses the icon layout.
                        if (page.ImageIndex != -1) {
                            g.DrawImage(ImageList.Images[page.ImageIndex], ri);
                        }
                        else if (!string.IsNullOrEmpty(page.ImageKey)) {
                            g.DrawImage(ImageList.Images[page.ImageKey], ri);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Задает цвет закладкам.
        /// </summary>
        private void PaintBackground(Graphics g, Rectangle r, int i) {
            Color background = _headerDarkColor;
            // The i != -1 check keeps the strip band from matching SelectedIndex when it is -1,
            // which it is when no tab is selected.
            if (i != -1 && SelectedIndex == i) {
                background = _selectedDarkColor;
            }
            Pen pen = new Pen(_headerLineColor, 1);
            switch (Alignment) {
                case TabAlignment.Top:
                    PaintGradient(g, r, background, _headerLightColor);
                    // Top tabs get a line along the bottom edge (r.Y + r.Height), and bottom tabs
                    // a line along the top edge, to mark where the header meets the page.
                    g.DrawLine(pen, r.X, r.Y + r.Height, r.X + r.Width, r.Y + r.Height);
                    break;
                case TabAlignment.Bottom:
                    PaintGradient(g, r, background, _headerLightColor);
                    g.DrawLine(pen, r.X, r.Y, r.X + r.Width, r.Y);
                    break;
                case TabAlignment.Left:
                    PaintGradient(g, r, background, _headerLightColor);
                    // The first left tab's border starts one pixel higher and is one pixel taller,
                    // so its top edge meets the strip's edge.
                    if (i != 0) {
                        g.DrawRectangle(pen, r);
                    }
                    else {
                        g.DrawRectangle(pen, r.X, r.Y - 1, r.Width, r.Height + 1);
                    }
                    break;
                case TabAlignment.Right:
                    // Right alignment gets a flat dark fill with no gradient or border.
                    using (SolidBrush brush = new SolidBrush(_headerDarkColor)) {
                        g.FillRectangle(brush, r);
                    }
                    break;
            }
            pen.Dispose();
        }
        /// <summary>
        /// Задает градиент для закладок.
        /// </summary>
        private void PaintGradient(Graphics g, Rectangle rec, Color color, Color background) {
            // The parameter named background is the light fill color, and color is the tab's base
            // color. The light fill goes down first and shows through the semi-transparent bands
            // painted over it.
            using (SolidBrush brush = new SolidBrush(background)) {
                g.FillRectangle(brush, rec);
            }
            // Splits the height into a top third and the rest. For example, Height 30 gives rt=10
            // and rb=20.
            var rt = rec.Height / 3;
            var rb = rec.Height - rec.Height / 3;
            // The top third fades from alpha 150 to alpha 200 of the base color, so it looks
            // lighter than the lower part.
            var colorTop = Color.FromArgb(150, color);
            var colorBottom = Color.FromArgb(200, color);
            var rect1 = new Rectangle(rec.X, rec.Y, rec.Width, rt);
            LinearGradientBrush gradientBrush = new LinearGradientBrush(rect1, colorTop, colorBottom, LinearGradientMode.Vertical);
            g.FillRectangle(gradientBrush, rect1);
            gradientBrush.Dispose();
            colorTop = color;
            colorBottom = Color.FromArgb(200, color);
            // The lower band starts one row above the top band's end and is one row taller. For
            // Height 30 it covers rows 9 through 29, overlapping row 9 so no seam shows and ending
            // exactly at the bottom.
            var rect2 = new Rectangle(rec.X, rec.Y + rt - 1, rec.Width, rb + 1);
            gradientBrush = new LinearGradientBrush(rect2, colorTop, colorBottom, LinearGradientMode.Vertical);
            g.FillRectangle(gradientBrush, rect2);
            gradientBrush.Dispose();
        }
        #region Свойства
        /// <summary>
        /// Browsable(true) shows BackColor in the designer's property grid.
        /// </summary>
        [Browsable(true)]
        public override Color BackColor {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
        [Category("Appearance")]
        public Color HeaderLightColor {
            get {
                return _headerLightColor;
            }
            set {
                _headerLightColor = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        public Color HeaderDarkColor {
            get {
                return _headerDarkColor;
            }
            set {
                _headerDarkColor = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        public Color HeaderLineColor {
            get {
                return _headerLineColor;
            }
            set {
                _headerLineColor = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        public Color SelectedLightColor {
            get {
                return _selectedLightColor;
            }
            set {
                _selectedLightColor = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        public Color SelectedDarkColor {
            get {
                return _selectedDarkColor;
            }
            set {
                _selectedDarkColor = value;
                Refresh();
            }
        }
        /// <summary>
        /// Changes only the centered format. Tabs drawn with the left-aligned format, used whenever
        /// there is an ImageList, are unaffected.
        /// </summary>
        public StringAlignment TextAligment {
            get {
                return _stringFormat.Alignment;
            }
            set {
                _stringFormat.Alignment = value;
                Refresh();
            }
        }
        public StringAlignment TextLineAligment {
            get {
                return _stringFormat.LineAlignment;
            }
            set {
                _stringFormat.LineAlignment = value;
                Refresh();
            }
        }
        public StringFormatFlags TextFormatFlags {
            get {
                return _stringFormat.FormatFlags;
            }
            set {
                _stringFormat.FormatFlags = value;
                Refresh();
            }
        }
        [Browsable(true)]
        public override Color ForeColor {
            get {
                return _foreColor;
            }
            set {
                _foreColor = value;
            }
        }
        public Color ForeColorSelected {
            get {
                return _foreColorSelected;
            }
            set {
                _foreColorSelected = value;
                Refresh();
            }
        }
        [DefaultValue(NewTabControlStyle.Default)]
        public NewTabControlStyle Style {
            get {
                return _style;
            }
            set {
                // UserPaint changes only when the style actually changes. Custom enables owner
                // drawing through OnPaint and OnPaintBackground; other values hand painting back
                // to the standard control. Refresh runs in every case.
                if (_style != value) {
                    if (value == NewTabControlStyle.Custom) {
                        SetStyle(ControlStyles.UserPaint, true);
                    }
                    else {
                        SetStyle(ControlStyles.UserPaint, false);
                    }
                }
                _style = value;
                Refresh();
            }
        }
        #endregion
    }
}
