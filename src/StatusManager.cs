namespace Calmera.Aweg.Client
{
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Timers;

  /// <summary>
  /// Verwaltung der Statusleiste des Hauptformulars.
  /// </summary>
  internal class StatusManager
  {
    /// <summary>
    /// All members are static. Init must run before any other call, because the queue and the timer
    /// are created there.
    /// </summary>
    private static Form _form;
    private static System.Timers.Timer _timer;
    private static ToolStripStatusLabel _statusText;
    private static ToolStripProgressBar _statusProgress;
    /// <summary>
    /// While this is true, DoTick neither dequeues nor shows the default text. Queued entries wait
    /// until ProcessHideStatus is called.
    /// </summary>
    private static bool _processStatus = false;
    private static Queue<StatusTextInfo> _queue;

    /// <summary>
    /// Initialisiert den Manager.
    /// </summary>
    /// <param name="form">Formular des Managers.</param>
    /// <param name="statusText">Statusleiste.</param>
    /// <param name="statusProgress">Fortschrittsanzeige.</param>
    internal static void Init(Form form, ToolStripStatusLabel statusText, ToolStripProgressBar statusProgress)
    {
      _form = form;
      _statusText = statusText;
      _statusProgress = statusProgress;

      _queue = new Queue<StatusTextInfo>();
      _timer = new System.Timers.Timer();
      // The timer fires once per Start. DoTick restarts it only after showing an entry, so the
      // queue advances by one entry per interval.
      _timer.AutoReset = false;
      // Elapsed is raised on the form's thread, so DoTick can set the label directly.
      _timer.SynchronizingObject = _form;
      _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
    }

    private static void _timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      DoTick();
    }

    /// <summary>
    /// Tickfunktion zur Anzeige von Statusinformationen.
    /// </summary>
    private static void DoTick()
    {
      if (_processStatus)
        return;

      // With an empty queue the default text is shown and the timer stays stopped; the next
      // AddStatusText starts it again.
      if (_queue.Count == 0)
      {
        ShowStatusText(MainForm.Resources.GetString("statusBar_Text.Text"));
        return;
      }

      StatusTextInfo si = _queue.Dequeue();

      // Durations below one second are raised to one, e.g. 0 becomes 1 and shows for 1000 ms.
      if (si.Duration < 1)
        si.Duration = 1;

      // Seconds to milliseconds: a duration of 2 gives 2000.
      _timer.Interval = si.Duration * 1000;
      DoShowStatusText(si.Text);
      _timer.Start();
    }

    #region Text beim Statusbalken

    internal delegate void ShowStatusTextHandler(string message);
    internal static ShowStatusTextHandler _showStatusText = new ShowStatusTextHandler(DoShowStatusText);

    /// <summary>
    /// Fügt einen Eintag "message" der Warteschlange
    /// der Statusleiste hinzu.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    internal static void AddStatusText(string message)
    {
      // Entries added without a duration stay for 2 seconds.
      AddStatusText(message, 2);
    }

    /// <summary>
    /// Fügt einen Eintrag "message" der Warteschlange der Statusleiste hinzu.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    /// <param name="args">Argumente.</param>
    internal static void AddStatusText(string message, params object[] args)
    {
      AddStatusText(message, 2, args);
    }

    /// <summary>
    /// Fügt einen Eintrag "message" der Warteschlange der Statusleiste hinzu.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    /// <param name="duration">Die Zeit im Sekunden für die Anzeige.</param>
    /// <param name="args">Argumente.</param>
    internal static void AddStatusText(string message, int duration, params object[] args)
    {
      // message is a format string, so literal braces must be doubled. Placeholders without a
      // matching argument throw a FormatException.
      AddStatusText(string.Format(message, args), duration);
    }

    /// <summary>
    /// Fügt einen Eintrag "message" der Warteschlange der Statusleiste hinzu.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    /// <param name="duration">Die Zeit im Sekunden für die Anzeige.</param>
    internal static void AddStatusText(string message, int duration)
    {
      // A running timer leaves this entry queued behind the current one. An idle timer shows it
      // after the interval left from the last run, not at once.
      _queue.Enqueue(new StatusTextInfo(message, duration));
      if (!_timer.Enabled)
        _timer.Start();
    }

    /// <summary>
    /// Zeiget "message" in der Statusleiste an.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    private static void ShowStatusText(string message)
    {
      // Calls from other threads are marshalled to the form's thread; the same pattern is used by
      // every Show/Hide pair below.
      if (_form.InvokeRequired)
      {
        _form.Invoke(_showStatusText, new object[] { message });
        return;
      }
      DoShowStatusText(message);
    }

    /// <summary>
    /// Zeiget "message" in der Statusleiste an.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    private static void DoShowStatusText(string message)
    {
      _statusText.Text = message;
    }
    #endregion

    #region ProgresssBar

    internal delegate void ShowStatusProgressBlocksHandler(int max);
    internal static ShowStatusProgressBlocksHandler _showStatusProgressBlocks = new ShowStatusProgressBlocksHandler(DoShowStatusProgressBlocks);

    /// <summary>
    /// Ruft die Anzeige der ProgressBar mit dem maximalen Wert "max" auf.
    /// </summary>
    /// <param name="max">Maximaler Wert der ProgressBar.</param>
    private static void ShowStatusProgressBlocks(int max)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(_showStatusProgressBlocks, new object[] { max });
        return;
      }
      DoShowStatusProgressBlocks(max);
    }

    /// <summary>
    /// Ruft die Anzeige der ProgressBar mit dem maximalen Wert "max" auf.
    /// </summary>
    /// <param name="max">Maximaler Wert der ProgressBar.</param>
    private static void DoShowStatusProgressBlocks(int max)
    {
      _statusProgress.Visible = true;
      _statusProgress.Value = 0;
      // The style is not touched here. A bar left in marquee mode keeps animating until the first
      // increment switches it to blocks.
      _statusProgress.Maximum = max;
    }

    internal delegate void ShowStatusProgressMarqueeHandler();
    internal static ShowStatusProgressMarqueeHandler _showStatusProgressMarquee = new ShowStatusProgressMarqueeHandler(DoShowStatusProgressMarquee);

    /// <summary>
    /// Ruft die Anzeige der ProgressBar im Marquee-Modus auf. 
    /// </summary>
    private static void ShowStatusProgressMarquee()
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(_showStatusProgressMarquee);
        return;
      }
      DoShowStatusProgressMarquee();
    }

    /// <summary>
    /// Ruft die Anzeige der ProgressBar im Marquee-Modus auf. 
    /// </summary>
    private static void DoShowStatusProgressMarquee()
    {
      _statusProgress.Visible = true;
      _statusProgress.Style = ProgressBarStyle.Marquee;
      _statusProgress.Value = 0;
      _statusProgress.Maximum = 0;
    }

    internal delegate void StatusProgressIncHandler(int inc);
    internal static StatusProgressIncHandler _statusProgressInc = new StatusProgressIncHandler(DoStatusProgressInc);

    /// <summary>
    /// Inkrementiert die ProgressBar um den Wert "inc".
    /// </summary>
    /// <param name="inc">Inkrement.</param>
    private static void StatusProgressInc(int inc)
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(_statusProgressInc, new object[] { inc });
        return;
      }
      DoStatusProgressInc(inc);
    }

    /// <summary>
    /// Inkrementiert die ProgressBar um den Wert "inc".
    /// </summary>
    /// <param name="inc">Inkrement.</param>
    private static void DoStatusProgressInc(int inc)
    {
      // The first increment after ProcessShowStatus switches the bar from marquee back to blocks.
      if (_statusProgress.Style != ProgressBarStyle.Blocks)
        _statusProgress.Style = ProgressBarStyle.Blocks;
      _statusProgress.Increment(inc);
    }

    internal delegate void HideStatusProgressHandler();
    internal static HideStatusProgressHandler _hideStatusProgress = new HideStatusProgressHandler(DoHideStatusProgress);

    /// <summary>
    /// Versteckt die ProgressBar.
    /// </summary>
    private static void HideStatusProgress()
    {
      if (_form.InvokeRequired)
      {
        _form.Invoke(_hideStatusProgress);
        return;
      }
      DoHideStatusProgress();
    }

    /// <summary>
    /// Versteckt die ProgressBar.
    /// </summary>
    private static void DoHideStatusProgress()
    {
      _statusProgress.Visible = false;
    }
    #endregion

    /// <summary>
    /// Aufruf der Information beim Beginn des Pozesses. Anzeige wird in ProgressBarMarquee Modus geschaltet.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    internal static void ProcessShowStatus(string message)
    {
      // The flag is set first, so later ticks leave the process text in place.
      _processStatus = true;
      ShowStatusText(message);
      ShowStatusProgressMarquee();
    }

    /// <summary>
    /// Aufruf der Information beim Beginn des Pozesses.
    /// Statusleiste ist in Process-Modus, Status darf während des Prozesses nicht geändert werden.
    /// </summary>
    /// <param name="max">Maximaler Wert der ProgressBar.</param>
    internal static void ProcessShowProgress(int max)
    {
      ShowStatusProgressBlocks(max);
    }

    /// <summary>
    /// Inrementiert den Wert der Maximalen Statusbalken um "inc.
    /// </summary>
    /// <param name="inc">Inkrement.</param>
    internal static void ProcessIncProgress(int inc)
    {
      StatusProgressInc(inc);
    }

    /// <summary>
    /// Aktualisiert die Information im Prozess.
    /// </summary>
    /// <param name="message">Zeichenkette, die in der Statusleiste angezeigt werden soll.</param>
    internal static void ProcessUpdateStatus(string message)
    {
      ShowStatusText(message);
    }

    /// <summary>
    /// Beenden der Anzeige im Prozess.
    /// Statusleiste ist angezeigten Informationen werden die Aufgetiegenen Information angezeigt.
    /// </summary>
    internal static void ProcessHideStatus()
    {
      _processStatus = false;
      HideStatusProgress();
      // Resumes the queue at once, showing the next entry or the default text, instead of waiting
      // for the timer. Like the timer's ticks, DoTick runs on the form's thread.
      if (_form.InvokeRequired)
        _form.Invoke(new MethodInvoker(DoTick));
      else
        DoTick();
    }

    internal static void ProcessHideStatus(string message)
    {
      _processStatus = false;
      HideStatusProgress();
      ShowStatusText(message);
      // The final text stays for 5 seconds. After that the next tick shows the queued entries or
      // the default text.
      _timer.Interval = 5000;
      _timer.Start();
      return;
    }
  }
}
