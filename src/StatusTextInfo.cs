/*
 * Holds one queued status-bar entry, its text and display seconds; the text-only constructor
 * defaults to five seconds, and StatusManager raises durations below one second to one.
 */
namespace Calmera.Aweg.Client
{
  struct StatusTextInfo
  {
    private string _text;
    private int _duration;

    public StatusTextInfo(string text, int duration)
    {
      this._text = text;
      this._duration = duration;
    }

    public StatusTextInfo(string text)
    {
      this._text = text;
      this._duration = 5;
    }

    public string Text
    {
      get { return _text; }
      set { _text = value; }
    }

    public int Duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
  }
}
