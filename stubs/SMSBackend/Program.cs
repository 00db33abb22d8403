// STAND-IN: this is NOT the real SMSBackend program nor its gateway server. It is a small local
// replacement written from what src/Backend.cs sends and reads, so the client can be tried without
// the gateway. It reaches no network; -a and --proxy are accepted and ignored.
//
// Data folder: %SMSBACKEND_DATA%, else "data" beside SMSBackend.exe. Plain text files:
//   account.txt   key=value lines ('#' starts a comment). Created on first run with user=demo,
//                 password=demo, U_anumber=420777000111, U_prepaid_account=111111111/250.00/2030-12-31
//                 (account/credit/expiry; the client drops the credit's last 3 characters), U_smReceiveAT=1,
//                 U_smATExpiry=7, S_smATExpiryList=1/3/7/14/30, U_smForwardType= (""/MFO/MFU),
//                 U_smForwardTargetNo=, U_smForwardTargetEmail=. Every key except user/password is sent
//                 in the CONNECTED:1 and CONFIG lines (plus U_smForwardEmailValidity, 1 when the e-mail has '@').
//   counter.txt   last id used; message, delivery, outbox and incoming ids all come from it (start 1001).
//   sent.txt      one line per sent message: id;deliveryIds(/);outboxId;date;number;report(1/0);%text
//   incoming/     drop an incoming SMS here as a *.txt file: first line = sender number, rest = text;
//                 oldest first, then by name. The persistent connection moves it into inbox.txt and deletes the file.
//   inbox.txt     one line per received message: id;sender;date;%text
//   acks.txt      acknowledged items, one a line: MESSAGE:<id> or REPORT:<deliveryId>
// (%text = percent-encoded UTF-8; dates are dd/MM/yyyy HH:mm:ss, e.g. 27/10/2006 08:45:02.)
//
// Modes (common arguments -a ADDRESS -l USER:PASSWORD --frontend_name=... [--proxy=...]):
//   -v                       prints the version line.
//   -d NUMBER [-D] [-A] [--cstoascii] -M -u %TEXT    one SMS (-dNUMBER also accepted, numbers may be
//                            comma separated): MESSAGES:parts, ID:id,deliveryIds(one per part, '/'),outboxId,
//                            date,number,%text, STATUS:1:parts:0:OK. Bad number or empty text:
//                            STATUS:0:0:2:reason. Parts are counted as src/TextSplitter.cs counts them.
//   [-D] [-A] [--cstoascii] -f FILE -M   CSV rows "number;text" (blank rows skipped): PARTS:rows, one
//                            ID:id,deliveryId,outboxId,date,number,%text per row, INFO:, STATUS:1:n:0:OK.
//                            A bad row stops it with STATUS:0:sent:2:Invalid row N (rows before it are sent).
//   -d service007 VOID       configuration: TRYING:, CONNECTED:1, INFO:, then the 4th line
//                            "CONFIG:1;key=value;..." (the 9-character head "CONFIG:1;" has no '=', so the
//                            line can be split on ';' whether or not those 9 characters are cut first),
//                            then STATUS:1:0:0:OK.
//   -d service007 -u %TEXT   service message. TEXT (after percent-decoding) is "key=value;key=value" with
//                            the keys U_smForwardType (""/MFO/MFU, also 0/1/2), U_smForwardTargetNo,
//                            U_smForwardTargetEmail, U_smATExpiry, U_smReceiveAT (1/0, also True/False);
//                            a value may itself be percent-encoded; other keys are ignored. It changes
//                            account.txt and prints INFO:n settings changed, STATUS:1:n:0:OK.
//   -G -M                    persistent connection. Every line starts with a 9-character prefix ("HH:mm:ss ").
//                            TRYING:ADDRESS, then CONNECTED:0;reason (then it only waits for stdin to close)
//                            or CONNECTED:1;keys. Then every second: REPORT:deliveryId,outboxId,2,date for
//                            each part of a message sent with -D, 5 s after sending (2 = delivered), and
//                            SM:id;sender;ownANumber;date;0;%text for each waiting incoming message. Each item
//                            is written once per connection and again on later connections until acknowledged.
//                            It ends when killed or when its stdin closes.
// Login failures on one-shot runs print STATUS:0:0:2:Bad user name or password.
//
// ACKNOWLEDGEMENT CHANNEL (for BackendAcknowledgeManager): on the persistent connection (-G -M) the client
// writes lines to the backend process's stdin:
//     ACK:MESSAGE:<id>            acknowledges the SM line with that id
//     ACK:REPORT:<deliveryId>     acknowledges the REPORT line with that delivery id
// (the type is case-insensitive, so AckType.ToString() "Message"/"Report" works). Each is appended to
// acks.txt and that item is never written again, on this or later connections. Other lines are ignored.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace SMSBackend
{
    internal static class Program
    {
        private const string Version = "SMSBackend 1.0.0 (stand-in, no network)";
        private const string Gsm7Double = "^{}\\[]~|€";
        private const string Gsm7 = "@Δ 0¡P¿p£_!1AQaq$Φ\"2BRbr¥Γ#3CScsèΛ¤4DTdtéΩ%5EUeuùΠ&6FVfvìΨ'7GWgwòΣ(8HXhxÇΘ)9IYiyΞ*:JZjzØ+;KÄkäøÆ,<LÖlöæ-=MÑmñÅß.>NÜnüåÉ/?O§oà" + Gsm7Double;
        private static readonly string[] Editable = { "U_smForwardType", "U_smForwardTargetNo", "U_smForwardTargetEmail", "U_smATExpiry", "U_smReceiveAT" };
        private const string DefaultAccount = "# SMSBackend stand-in account (see Program.cs)\nuser=demo\npassword=demo\nU_anumber=420777000111\n"
            + "U_prepaid_account=111111111/250.00/2030-12-31\nU_smReceiveAT=1\nU_smATExpiry=7\nS_smATExpiryList=1/3/7/14/30\n"
            + "U_smForwardType=\nU_smForwardTargetNo=\nU_smForwardTargetEmail=\n";
        private static string _dir;

        private static int Main(string[] args)
        {
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true });
            string address = "", login = "", dest = null, text = null, file = null;
            bool persistent = false, report = false, ascii = false, isVoid = false;
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length ? args[i + 1] : "";
                switch (args[i])
                {
                    case "-a": address = next; i++; break;
                    case "-l": login = next; i++; break;
                    case "-d": dest = next; i++; break;
                    case "-u": text = next; i++; break;
                    case "-f": file = next; i++; break;
                    case "-G": persistent = true; break;
                    case "-D": report = true; break;
                    case "--cstoascii": ascii = true; break;
                    case "VOID": isVoid = true; break;
                    case "-v": Console.WriteLine(Version); return 0;
                    default:
                        // -M, -A, --frontend_name=..., --proxy=... are accepted and ignored.
                        if (args[i].StartsWith("-d")) dest = args[i].Substring(2);
                        break;
                }
            }

            _dir = Environment.GetEnvironmentVariable("SMSBACKEND_DATA");
            if (String.IsNullOrEmpty(_dir))
                _dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Directory.CreateDirectory(Path.Combine(_dir, "incoming"));
            string accountPath = Path.Combine(_dir, "account.txt");
            if (!File.Exists(accountPath))
                File.WriteAllText(accountPath, DefaultAccount);
            Dictionary<string, string> acc = LoadAccount();

            int colon = login.IndexOf(':');
            bool loggedIn = colon > 0 && login.Substring(0, colon) == Get(acc, "user") && login.Substring(colon + 1) == Get(acc, "password");

            if (persistent)
                return Persistent(address, loggedIn, acc);
            if (!loggedIn)
                return Status(false, 0, 2, "Bad user name or password");
            if (dest == "service007" && isVoid)
            {
                Console.WriteLine("TRYING:" + address);
                Console.WriteLine("CONNECTED:1");
                Console.WriteLine("INFO:configuration follows");
                Console.WriteLine("CONFIG:1;" + Keys(acc));
                return Status(true, 0, 0, "OK");
            }
            if (dest == "service007")
                return Service(text, acc);
            if (file != null)
                return Csv(file, report, ascii);
            if (dest != null)
                return Sms(dest, text, report, ascii);
            return Status(false, 0, 2, "Nothing to do");
        }

        private static int Sms(string dest, string text, bool report, bool ascii)
        {
            if (String.IsNullOrEmpty(text))
                return Status(false, 0, 2, "Empty text");
            text = Prepare(HttpUtility.UrlDecode(text, Encoding.UTF8), ascii);
            string[] numbers = dest.Split(',');
            foreach (string n in numbers)
            {
                if (!IsNumber(n))
                    return Status(false, 0, 2, "Invalid number " + n);
            }
            int parts = Parts(text);
            Console.WriteLine("MESSAGES:" + parts * numbers.Length);
            long outbox = Ids(1);
            foreach (string n in numbers)
            {
                long id = Ids(1 + parts);
                Record(id, String.Join("/", Enumerable.Range(1, parts).Select(p => (id + p).ToString())), outbox, n, report, text);
            }
            return Status(true, parts * numbers.Length, 0, "OK");
        }

        private static int Csv(string file, bool report, bool ascii)
        {
            if (!File.Exists(file))
                return Status(false, 0, 2, "CSV file not found");
            List<string> rows = ReadText(file).Split('\n').Select(r => r.TrimEnd('\r')).Where(r => r.Trim() != "").ToList();
            Console.WriteLine("PARTS:" + rows.Count);
            long outbox = Ids(1);
            int sent = 0;
            foreach (string row in rows)
            {
                string[] items = row.Split(new[] { ';' }, 2);
                if (items.Length != 2 || !IsNumber(items[0]) || items[1].Trim() == "")
                    return Status(false, sent, 2, "Invalid row " + (sent + 1));
                long id = Ids(2);
                Record(id, (id + 1).ToString(), outbox, items[0].Trim(), report, Prepare(items[1], ascii));
                sent++;
            }
            Console.WriteLine("INFO:" + sent + " messages sent");
            return Status(true, sent, 0, "OK");
        }

        private static int Service(string text, Dictionary<string, string> acc)
        {
            Dictionary<string, string> changes = new Dictionary<string, string>();
            foreach (string pair in HttpUtility.UrlDecode(text ?? "", Encoding.UTF8).Split(';'))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? "" : pair.Substring(0, eq).Trim();
                if (!Editable.Contains(key))
                    continue;
                string val = Uri.UnescapeDataString(pair.Substring(eq + 1).Trim());
                if (key == "U_smForwardType")
                    val = val == "1" ? "MFO" : val == "2" ? "MFU" : val == "0" ? "" : val;
                if (key == "U_smReceiveAT")
                    val = val == "True" ? "1" : val == "False" ? "0" : val;
                changes[key] = val;
            }
            // Rewrites only the changed lines, so comments and order of account.txt stay.
            string path = Path.Combine(_dir, "account.txt");
            List<string> lines = File.ReadAllLines(path).ToList();
            foreach (KeyValuePair<string, string> c in changes)
            {
                int at = lines.FindIndex(l => l.StartsWith(c.Key + "="));
                if (at < 0)
                    lines.Add(c.Key + "=" + c.Value);
                else
                    lines[at] = c.Key + "=" + c.Value;
            }
            File.WriteAllLines(path, lines);
            Console.WriteLine("INFO:" + changes.Count + " settings changed");
            return Status(true, changes.Count, 0, "OK");
        }

        private static int Persistent(string address, bool loggedIn, Dictionary<string, string> acc)
        {
            Line("TRYING:" + address);
            if (!loggedIn)
            {
                Line("CONNECTED:0;Bad user name or password");
                while (Console.In.ReadLine() != null)
                {
                }
                return 1;
            }
            Line("CONNECTED:1;" + Keys(acc));
            Thread reader = new Thread(() =>
            {
                string l;
                while ((l = Console.In.ReadLine()) != null)
                {
                    l = l.Trim();
                    if (l.StartsWith("ACK:MESSAGE:", StringComparison.OrdinalIgnoreCase) || l.StartsWith("ACK:REPORT:", StringComparison.OrdinalIgnoreCase))
                        Append("acks.txt", l.Substring(4).ToUpperInvariant());
                }
                Environment.Exit(0);
            });
            reader.IsBackground = true;
            reader.Start();

            HashSet<string> shown = new HashSet<string>();
            while (true)
            {
                try
                {
                    Poll(acc, shown);
                }
                catch (IOException)
                {
                }
                Thread.Sleep(1000);
            }
        }

        private static void Poll(Dictionary<string, string> acc, HashSet<string> shown)
        {
            foreach (string f in Directory.GetFiles(Path.Combine(_dir, "incoming"), "*.txt").OrderBy(File.GetLastWriteTime).ThenBy(n => n, StringComparer.Ordinal))
            {
                string[] senderAndText = ReadText(f).Replace("\r\n", "\n").Split(new[] { '\n' }, 2);
                File.Delete(f);
                Append("inbox.txt", String.Join(";", Ids(1), senderAndText[0].Trim().Replace(";", ""), Date(DateTime.Now), Uri.EscapeDataString(senderAndText.Length > 1 ? senderAndText[1].TrimEnd() : "")));
            }
            HashSet<string> acks = new HashSet<string>(ReadLines("acks.txt"));
            foreach (string[] fields in ReadLines("sent.txt").Select(l => l.Split(';')))
            {
                DateTime at;
                if (fields.Length < 7 || fields[5] != "1" || !DateTime.TryParseExact(fields[3], "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out at) || DateTime.Now < at.AddSeconds(5))
                    continue;
                foreach (string deliveryId in fields[1].Split('/'))
                    Emit("REPORT:" + deliveryId, "REPORT:" + deliveryId + "," + fields[2] + ",2," + Date(at.AddSeconds(5)), acks, shown);
            }
            foreach (string[] fields in ReadLines("inbox.txt").Select(l => l.Split(';')).Where(s => s.Length >= 4))
                Emit("MESSAGE:" + fields[0], "SM:" + fields[0] + ";" + fields[1] + ";" + Get(acc, "U_anumber") + ";" + fields[2] + ";0;" + fields[3], acks, shown);
        }

        private static void Emit(string key, string line, HashSet<string> acks, HashSet<string> shown)
        {
            if (!acks.Contains(key) && shown.Add(key))
                Line(line);
        }

        private static void Record(long id, string deliveryIds, long outbox, string number, bool report, string text)
        {
            string date = Date(DateTime.Now), enc = Uri.EscapeDataString(text);
            Append("sent.txt", String.Join(";", id, deliveryIds, outbox, date, number, report ? "1" : "0", enc));
            Console.WriteLine("ID:" + String.Join(",", id, deliveryIds, outbox, date, number, enc));
        }

        /// <summary>Counts SMS parts the way src/TextSplitter.cs does (GSM-7: 160, then 153 per part; UCS-2: 70, then 67).</summary>
        private static int Parts(string text)
        {
            if (text.Any(c => Gsm7.IndexOf(c) < 0))
                return text.Length <= 70 ? 1 : (text.Length + 66) / 67;
            if (text.Sum(c => Gsm7Double.IndexOf(c) < 0 ? 1 : 2) <= 160)
                return 1;
            int parts = 1, units = 0;
            foreach (char c in text)
            {
                int w = Gsm7Double.IndexOf(c) < 0 ? 1 : 2;
                if (units + w > 153)
                {
                    parts++;
                    units = 0;
                }
                units += w;
            }
            return parts;
        }

        private static string Prepare(string text, bool ascii)
        {
            if (!ascii)
                return text;
            string d = text.Normalize(NormalizationForm.FormD);
            return new string(d.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).Normalize(NormalizationForm.FormC);
        }

        private static bool IsNumber(string n)
        {
            return Regex.IsMatch(n.Replace(" ", ""), @"^\+?[0-9]{3,15}$");
        }

        private static string Keys(Dictionary<string, string> acc)
        {
            string email = Get(acc, "U_smForwardTargetEmail");
            return String.Join(";", acc.Where(k => k.Key != "user" && k.Key != "password")
                .Select(k => k.Key + "=" + (k.Key == "U_smForwardTargetEmail" ? Uri.EscapeDataString(k.Value) : k.Value)))
                + ";U_smForwardEmailValidity=" + (email.Contains("@") ? "1" : "0");
        }

        private static int Status(bool ok, int value, int severity, string text)
        {
            Console.WriteLine("STATUS:{0}:{1}:{2}:{3}", ok ? 1 : 0, value, severity, text.Replace(':', ' '));
            return ok ? 0 : 1;
        }

        private static void Line(string s)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ", CultureInfo.InvariantCulture) + s);
        }

        private static string Date(DateTime d)
        {
            return d.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string Get(Dictionary<string, string> acc, string key)
        {
            string v;
            return acc.TryGetValue(key, out v) ? v : "";
        }

        private static Dictionary<string, string> LoadAccount()
        {
            Dictionary<string, string> acc = new Dictionary<string, string>();
            foreach (string l in File.ReadAllLines(Path.Combine(_dir, "account.txt")))
            {
                int eq = l.IndexOf('=');
                if (eq > 0 && !l.StartsWith("#"))
                    acc[l.Substring(0, eq).Trim()] = l.Substring(eq + 1).Trim();
            }
            return acc;
        }

        /// <summary>UTF-8 (with or without BOM) when the bytes are valid UTF-8, else the system default code page.</summary>
        private static string ReadText(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            try
            {
                return new UTF8Encoding(false, true).GetString(b).TrimStart('\uFEFF');
            }
            catch (ArgumentException)
            {
                return Encoding.Default.GetString(b);
            }
        }

        /// <summary>Reserves count consecutive ids in counter.txt and returns the first.</summary>
        private static long Ids(int count)
        {
            return Retry(() =>
            {
                using (FileStream fs = new FileStream(Path.Combine(_dir, "counter.txt"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                {
                    string s = new StreamReader(fs).ReadToEnd().Trim();
                    long first = (s == "" ? 1000 : long.Parse(s)) + 1;
                    byte[] b = Encoding.ASCII.GetBytes((first + count - 1).ToString());
                    // The new number is never shorter than the old one, so writing it over the old
                    // one first leaves a whole number even if the process is killed in between.
                    fs.Position = 0;
                    fs.Write(b, 0, b.Length);
                    fs.SetLength(b.Length);
                    return first;
                }
            });
        }

        private static void Append(string name, string line)
        {
            Retry(() =>
            {
                File.AppendAllText(Path.Combine(_dir, name), line + "\n");
                return 0;
            });
        }

        private static string[] ReadLines(string name)
        {
            string path = Path.Combine(_dir, name);
            return !File.Exists(path) ? new string[0] : Retry(() =>
            {
                using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return r.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
            });
        }

        private static T Retry<T>(Func<T> action)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    return action();
                }
                catch (IOException) when (i < 40)
                {
                    Thread.Sleep(50);
                }
            }
        }
    }
}
