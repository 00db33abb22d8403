/*
 * Paints menus, tool strips and the status strip in one flat colour scheme by overriding
 * ToolStripRenderer hooks. Selected buttons, menu items and split buttons, and the non-status
 * strip backgrounds, share PaintGradient, which fills a background colour and then lays two
 * vertical gradients of a highlight colour over it. Most border and separator lines use one pen
 * built in the constructor from the border colour. Many hooks simply call the base renderer, the
 * image margin hook draws nothing, and item text is always black.
 */
namespace Calmera.Aweg.Client
{
  using System.Windows.Forms;
  using System.Drawing;
  using System.Drawing.Drawing2D; 

  /// <summary>
  /// Renderer für die ToolStrip im Aweg-Style.
  /// </summary>
  class ToolStripAwegRenderer : ToolStripRenderer
  {
    #region Rendererfarben

    /// <summary>
    /// Width-1 pen in the border colour, created once per renderer and reused by most line drawing
    /// below.
    /// </summary>
    private Pen _borderPen;
    private Color _borderColor;
    private Color _backgroundColor;
    private Color _normalColor;
    private Color _selectedColor;

    /// <summary>
    /// Initialisiert einen neuen Renderer für die ToolStrip mit Standardfarben.
    /// </summary>
    internal ToolStripAwegRenderer()
    {
      // Default scheme: blue border, white background, light blue strip colour and orange
      // highlight.
      _borderColor = Color.FromArgb(101, 147, 207);
      _borderPen = new Pen(_borderColor, 1);

      _backgroundColor = Color.FromArgb(255, 255, 255);
      _normalColor = Color.FromArgb(173, 209, 255);
      _selectedColor = Color.FromArgb(255, 171, 63);
    }

    /// <summary>
    /// Initialisiert einen neuen Renderer für die ToolStrip mit den angegebenen Farben.
    /// </summary>
    /// <param name="normalColor">Farbe des Fensterhintergrundes.</param>
    /// <param name="selectedColor">Farbe für Hervorhebung des Elements.</param>
    /// <param name="backgroundColor">Menühintergrundfarbe.</param>
    /// <param name="borderColor">Rahmenfarbe.</param>
    internal ToolStripAwegRenderer(System.Drawing.Color normalColor, Color selectedColor, Color backgroundColor, Color borderColor)
    {
      // The parameter order (normal, selected, background, border) differs from the field order,
      // so callers must pass colours in that order.
      _borderColor = borderColor;
      _borderPen = new Pen(_borderColor, 1);

      _backgroundColor = backgroundColor;
      _normalColor = normalColor;
      _selectedColor = selectedColor;
    }
    #endregion

    protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
    {
      base.OnRenderArrow(e);
    }

    protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
    {
      Graphics g = e.Graphics;

      // Item-relative bounds, so drawing starts at 0,0 of the item.
      Rectangle rec = new Rectangle(Point.Empty, e.Item.Size);

     // ToolStripButton ist markiert
      if (e.Item is ToolStripButton)
      {
        ToolStripButton button = (ToolStripButton)e.Item;

      // Hintergrund wird nur für Buttons in der Statusleiste gezeichnet
      // andere erben die Form von den Eltern
        if (button.Owner is StatusStrip && button.Selected)
        {
          // On a status strip the highlight leaves 3 px free above and 2 px below, e.g. an item 22
          // px high gets a highlight from y 3 that is 17 px tall. The frame uses Width-1 and
          // Height-1 because DrawRectangle covers one pixel more than its size.
          rec = new Rectangle(rec.X, rec.Y + 3, rec.Width, rec.Height - 5);
          PaintGradient(g, rec, _selectedColor, _backgroundColor);
          g.DrawRectangle(_borderPen, rec.X, rec.Y, rec.Width - 1, rec.Height - 1);
        }
        else if (e.Item.Selected)
        {
          // Selected buttons elsewhere get a full-size highlight; unselected buttons get nothing,
          // so the strip background shows through.
          PaintGradient(g, rec, _selectedColor, _backgroundColor);
          g.DrawRectangle(_borderPen, rec.X, rec.Y, rec.Width - 1, rec.Height - 1);
        }
      }
    }

    protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
    {
      base.OnRenderDropDownButtonBackground(e);
    }

    protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
    {
      base.OnRenderGrip(e);
    }

    /// <summary>
    /// Left empty so drop-down menus paint no separate image margin column.
    /// </summary>
    protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
    {
    }

    protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
    {
      base.OnRenderItemBackground(e);
    }

    protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
    {
      base.OnRenderItemCheck(e);
    }

    protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
    {
      base.OnRenderItemImage(e);
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
      // Overrides whatever colour the item asked for before the base renderer draws the text.
      e.TextColor = Color.Black;
      base.OnRenderItemText(e);
    }

    protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
    {
      base.OnRenderLabelBackground(e);
    }

    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
      Graphics g = e.Graphics;
      // Items in an open menu are inset 2 px on each side; top-level items use the full width.
      // Both shapes stop 1 px short so the frame line stays inside the item.
      Rectangle rec = new Rectangle(2, 0, e.Item.Size.Width - 4, e.Item.Size.Height - 1);
      Rectangle rect0 = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height - 1);

      if (e.Item.Selected || e.Item.Pressed)
      {
        // Separates items in a dropped-down menu from items sitting on the menu bar itself.
        if (e.Item.IsOnDropDown)
        {
          PaintGradient(g, rec, _selectedColor, _backgroundColor);
          g.DrawRectangle(_borderPen, rec);
        }
        else
        {
          PaintGradient(g, rect0, _selectedColor, _backgroundColor);
          g.DrawRectangle(_borderPen, rect0);
        }
      }
    }

    protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
    {
      base.OnRenderOverflowButtonBackground(e);
    }

    protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
    {
      Graphics g = e.Graphics;
      Rectangle rec = new Rectangle(Point.Empty, e.Item.Size);

      if (e.Vertical)
      {
        // Centres the line on an even index, e.g. width 7 becomes 6 and then 3, so the dark line
        // is at x 3 and the white line at x 4, giving an etched look. Ends are inset 3 px at the
        // start and 4 px at the end.
        int index = rec.Width;
        if (index % 2 == 1)
          index--;
        index /= 2;
        g.DrawLine(_borderPen, index, 3, index, rec.Height - 4);
        g.DrawLine(Pens.White, index + 1, 3, index + 1, rec.Height - 4);
      }
      else
      {
        int index = rec.Height;
        if (index % 2 == 1)
          index--;
        index /= 2;
        g.DrawLine(_borderPen, 3, index, rec.Width - 4, index);
        g.DrawLine(Pens.White, 3, index + 1, rec.Width - 4, index + 1);
      }
    }

    protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
    {
      Graphics g = e.Graphics;
      Rectangle rec = new Rectangle(Point.Empty, e.Item.Size);
      ToolStripSplitButton sp = e.Item as ToolStripSplitButton;

      if (sp.Selected || sp.Pressed)
      {
        PaintGradient(g, rec, _selectedColor, _backgroundColor);

        // Uses a fixed colour equal to the default border colour rather than _borderColor, and is
        // disposed once the frame and divider are drawn.
        Pen p = new Pen(Color.FromArgb(101, 147, 207), 1);

        g.DrawRectangle(p, rec.X, rec.Y, rec.Width - 1, rec.Height - 1);
        // Vertical divider at the left edge of the drop-down part, splitting it from the main
        // button area.
        g.DrawLine(p, sp.DropDownButtonBounds.X, sp.DropDownButtonBounds.Y,
                    sp.DropDownButtonBounds.X, sp.DropDownButtonBounds.Y + sp.DropDownButtonBounds.Height);
        p.Dispose();
      }
      // The down arrow is drawn in every state, selected or not, inside the drop-down part.
      DrawArrow(new ToolStripArrowRenderEventArgs(g, sp, sp.DropDownButtonBounds,
                                                        SystemColors.ControlText, ArrowDirection.Down));
    }

    protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
    {
      base.OnRenderStatusStripSizingGrip(e);
    }

    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
      Graphics g = e.Graphics;
      Rectangle rec = e.AffectedBounds;

      if (e.ToolStrip is StatusStrip)
      {
        // The status strip gets a flat fill; every other strip gets a gradient of the strip colour
        // over the background colour.
        g.Clear(_normalColor);
      }
      else
      {
        PaintGradient(g, e.AffectedBounds, _normalColor, _backgroundColor);
      }

      if (e.ToolStrip is MenuStrip)
      {
        // Only menu strips get a top line; the left, bottom and right lines below are drawn for
        // every strip.
        g.DrawLine(_borderPen, rec.X, rec.Y, rec.X + rec.Width, rec.Y);
      }

      g.DrawLine(_borderPen, rec.X, rec.Y, rec.X, rec.Y + rec.Height - 1);// linienlinks
      g.DrawLine(_borderPen, rec.X, rec.Y + rec.Height - 1, rec.X + rec.Width, rec.Y + rec.Height - 1);  //linieunten
      g.DrawLine(_borderPen, rec.X + rec.Width - 1, rec.Y, rec.X + rec.Width - 1, rec.Y + rec.Height - 1);   // linienrechts
    }

    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
      // The base border is drawn first, and the lines below are painted over it.
      base.OnRenderToolStripBorder(e);

      Graphics g = e.Graphics;
      Rectangle rec = e.AffectedBounds;

      if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDown)
      {
        // Drop-downs and context menus get a full frame and nothing else.
        g.DrawRectangle(_borderPen, rec.X, rec.Y, rec.Width - 1, rec.Height - 1);
        return;
      }

      if (e.ToolStrip is StatusStrip)
      {
        g.DrawLine(_borderPen, rec.X, rec.Y, rec.X + rec.Width - 1, rec.Y); // oben
        // Below the status strip's top line, a 5 px band inset 1 px on each side fades from the
        // border colour into the strip colour.
        Rectangle rec1 = new Rectangle(rec.X + 1, rec.Y, rec.Width - 2, 5);
        LinearGradientBrush brush = new LinearGradientBrush(rec1,
                                      _borderColor, _normalColor, LinearGradientMode.Vertical);

        g.FillRectangle(brush, rec1);
        brush.Dispose();

        return;
      }

      // Remaining strips, such as tool and menu strips, get only a bottom line.
      g.DrawLine(_borderPen, rec.X + 1, rec.Y + rec.Height - 1, rec.X + rec.Width - 1, rec.Y + rec.Height - 1); // unten 
    }

    protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
    {
      base.OnRenderToolStripContentPanelBackground(e);
    }

    protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
    {
      base.OnRenderToolStripPanelBackground(e);
    }

    protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
    {
      base.OnRenderToolStripStatusLabelBackground(e);
    }

    /// <summary>
    /// Buttons und bestimmte Elemente einer ToolStrip haben einen Verlaufhintergrund.
    /// </summary>
    /// <param name="g">Zeichenfläche.</param>
    /// <param name="rec">Begrenzungsrahmen.</param>
    /// <param name="color">Verlaufsfarbe.</param>
    /// <param name="background">Hintergrund.</param>
    private void PaintGradient(System.Drawing.Graphics g, Rectangle rec, Color color, Color background)
    {
      // Opaque base first, so the translucent gradient colours below blend with it rather than
      // with whatever was drawn before.
      using (SolidBrush backgroundBrush = new SolidBrush(background))
        g.FillRectangle(backgroundBrush, rec);
      // Splits the height into a top third and the rest, e.g. 22 px gives 7 and 15.
      int height = rec.Height / 3;
      int height1 = rec.Height - height;

      // The top band fades between two translucent versions of the colour (alpha 150 to 200).
      Color color1 = Color.FromArgb(150, color);
      Color color2 = Color.FromArgb(200, color);
      Rectangle rec1 = new Rectangle(rec.X, rec.Y, rec.Width, height);

      LinearGradientBrush brush = new LinearGradientBrush(rec1,
                                    color1, color2, LinearGradientMode.Vertical);
      g.FillRectangle(brush, rec1);
      brush.Dispose();

      color1 = color;
      color2 = Color.FromArgb(200, color);
      // The lower band starts 1 px inside the top band and is 1 px taller, so no gap row appears;
      // with 22 px it runs from y 6 for 16 px, from the full colour to alpha 200.
      rec1 = new Rectangle(rec.X, rec.Y + height - 1, rec.Width, height1 + 1);

      brush = new LinearGradientBrush(rec1,
                                      color1, color2, LinearGradientMode.Vertical);
      g.FillRectangle(brush, rec1);
      brush.Dispose();
    }
  }
}
