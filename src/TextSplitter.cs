using System;

namespace Calmera.Aweg.Client
{
  /// <summary>
  /// Text für mehrere SMSs vorberoiten.
  /// </summary>
  public class TextSplitter
  {
    private string _text;
    /// <summary>
    /// MaxCharCount, NumberOfMessages, Gsm7Encoded and TooLong are set by ProcessText and only hold
    /// after Text has been assigned.
    /// </summary>
    public int MaxCharCount;
    public int NumberOfMessages;
    public bool Gsm7Encoded;
    public bool TooLong;
    /// <summary>
    /// When true, the gsm7_diacritics characters count as single-byte GSM-7 characters; the text
    /// itself is not changed here.
    /// </summary>
    private bool _removeDiacritics;  // entfert Akzente
    #region GSM Textkonvertierung
    // siehe GSM Spec
    //zeichen die für Kodierung 2 Bytes benutzen
    private const string gsm7_2byteChars = "^{}\\[]~|€"; 

    //gsm zeichen fpr Akzente und slawische Zeachen
    private const string gsm7_diacritics = "ÁČĎÉĚÍŇÓŘŠŤÚŮÝŽáčďéěíňóřšťúůýžäöÖüÜëË"; 

    //alle unterstützten zeichen, die nur 1 Byte benutzen
    private const string gsm7_chars = "@Δ 0¡P¿p£_!1AQaq$Φ\"2BRbr¥Γ#3CScsèΛ¤4DTdtéΩ%5EUeuùΠ&6FVfvìΨ'7GWgwòΣ(8HXhxÇΘ)9IYiyΞ*:JZjzØ+;KÄkäøÆ,<LÖlöæ-=MÑmñÅß.>NÜnüåÉ/?O§oà^{}\\[]~|€";
    #endregion

    public string Text
    {
      get { return _text; }
      // Text must not be null. Assigning recalculates all counts and may shorten the stored text
      // to MaxCharCount.
      set { _text = value; ProcessText(); }
    }

    public bool RemoveDiacritics
    {
      get { return _removeDiacritics; }
      set
      {
        if (_removeDiacritics != value)
        {
          _removeDiacritics = value;
          // Recalculates only on an actual change, using the text as already stored, which may
          // already be shortened; before any Text there is nothing to count yet.
          if (_text != null)
            ProcessText();
        }
      }
    }

    /// <summary>
    /// der text wird in Nachrichten aufgeteilt.
    /// </summary>
    public string[] SplitTextIntoMessages()
    {
      // The array length comes from the last ProcessText run, so Text must be set first.
      string[] splittedText = new string[NumberOfMessages];

      if (Gsm7Encoded)
      {
        //for GSM7, need to check 153 char/msg limit due to concat header (152 length)
        int charCount = 0;
        int checkCount = 0;
        int msgCount = 0;
        int lastPos = 0;
        // Each part holds up to 153 units. A 2-byte character that would reach 154 moves to the
        // next part. Example: 152 units followed by "€" ends the part before "€", and the next
        // part starts at 2.
        for (int idx = 0; idx < _text.Length; idx++)
        {
          char currentChar = _text[idx];

              
          if (gsm7_2byteChars.IndexOf(currentChar) != -1)
          {
            //2 byte chars
            charCount += 2;
            checkCount += 2;
          }
          else
          {
            //1 byte char
            charCount++;
            checkCount++;
          }
         
                  
          //153 char limit toggle check
          if (charCount > 152)
          {
            //encoding char limit reached
            if (charCount == 153)
            {
              //no split, use full msg len
              splittedText[msgCount] = _text.Substring(lastPos, idx + 1 - lastPos);
              lastPos = (idx + 1);
              charCount = 0;
              msgCount++;
            }
            else if (charCount == 154)
            {
              //split the message, exclude current item (2 byte object)
              splittedText[msgCount] = _text.Substring(lastPos, idx - lastPos);
              lastPos = (idx);
              charCount = 2;
              msgCount++;
            }
          }
        }
        //done, now put in the remaining
        if (checkCount > 0 && checkCount <= 160)
        {
          // At most 160 units fit into one message, and the whole text is used as it is. An
          // empty text has no message.
          splittedText[0] = _text; 
        }
        else
        {
          //process the last bit from the last position to the end
          if (charCount > 0)
          {
            splittedText[msgCount] = _text.Substring(lastPos, _text.Length - lastPos);
          }
        }
      }
      else
        // A single UCS-2 message holds up to 70 characters; only concatenated parts hold 67.
        for (int i = 0; i < NumberOfMessages; i++)
          splittedText[i] = NumberOfMessages == 1 ? _text : _text.Substring(i * 67, Math.Min(67, _text.Length - (i * 67)));
      
      return splittedText;
    }

    private void ProcessText()
    {
      TooLong = false;
      Gsm7Encoded = true;
      NumberOfMessages = 1;
      // UCS-2 cap: 10 parts of 67 characters. UCS-2 text up to 70 characters stays one message.
      MaxCharCount = 670;


      // A local copy, so adding the diacritics never changes the constant.
      string gsm7_chars = TextSplitter.gsm7_chars;
      if (_removeDiacritics)
      {
        gsm7_chars += gsm7_diacritics;
      }

      //check ob Zeichen GSM unterstützt
      foreach (char currentChar in _text)
      {
        // A single unsupported character puts the whole text into UCS-2.
        if (gsm7_chars.IndexOf(currentChar) == -1)
        {
          //invalid GSM 7 chars used, this text must be encoded in UCS-2
          Gsm7Encoded = false;
          break;
        }
      }

      if (Gsm7Encoded)
      {
        // this checks for 2 char categories (153
        // char & 154 char blocks)
        // for the 153 case, even if it falls below the actual mod/max, 
        // we do not need to decrement a mod
        // for the 154 case, we need to remove a char
        // because we have to add a 1 character mod
        // if the 153 case is true but we still
        // die around 160 chars, 
        // we also have to remove a char due to no-mod


        MaxCharCount = 1530;
        int encodingCount = 0;
        int byteCount = 0;
        bool oneCharRemoved = false;

        foreach (char currentChar in _text)
        {
          if (gsm7_2byteChars.IndexOf(currentChar) != -1)
          {
            //2 byte chars
            encodingCount += 2;
            byteCount += 2;
            // Each 2-byte character lowers the cap by one, keeping it at 1530 units (10 parts of
            // 153).
            MaxCharCount--;
          }
          else
          {
            //1 byte char
            encodingCount++;
            byteCount++;
          }

          if (encodingCount > 152)
          {
            //encoding char limit reached
            if (encodingCount == 153)
            {
              // This counts the part that starts next. If the text ends exactly on a boundary
              // (e.g. 306 units), the check after the loop takes it back, giving 2 parts.
              NumberOfMessages++;
              encodingCount = 0; // reset count
            }
            else if (encodingCount == 154)
            {
              //force a 1 char split, meaning 1 char
              //needs to be removed
              NumberOfMessages++;
              encodingCount = 2; //restart next mod at 2 (second octet in the 2 octet char)
              // A character split across the 153 boundary costs one more character of the cap.
              MaxCharCount--; //drop a char due to 154 encoding char limit mod error
              oneCharRemoved = true;
            }
          }

        }

        // Totals of 153 to 160 units still fit in one message, whatever boundaries the loop
        // counted.
        if ((byteCount > 152) && (byteCount <= 160))
        {
          // this is the badness case where the char count
          // indicates a single-message situation, but for all
          // intents and purposes, thats concat across 153/154 char limits
          // in this case, make 1 message, and drop a char to decrement the
          // auto-mod that will add one back on
          NumberOfMessages = 1;
          if (oneCharRemoved)
          {
            MaxCharCount++; // intent to drop a mod, but we want to keep it
            //because this is really 1 message (concat)
          }
        }
        else
        {
          //the last mod can be 0 due to the 153 conditional
          //we need to drop 1 mod if it is 0
          if (encodingCount == 0)
            NumberOfMessages--;
        }
      }
      else if (_text.Length > 70) //ucs-2
      {
        //max chars per contatenated: 67 chars (153/2=67 char)
        NumberOfMessages = (int)(Math.Ceiling(((double)_text.Length) / 67));
      }
      if (_text.Length > MaxCharCount)
      {
        // The stored text is cut to the cap and counted again, so the counts fit the shortened
        // text, and TooLong reports that it was shortened.
        _text = _text.Remove(MaxCharCount);
        ProcessText();
        TooLong = true;
      }
      else if (_text.Length == 0)
      {
        // An empty text counts as zero messages.
        NumberOfMessages = 0;
      }
    }
  }
}
