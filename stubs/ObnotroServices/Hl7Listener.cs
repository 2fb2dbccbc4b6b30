// Stand-in for the HL7 v2 receiver of the ELVERIO middleware, to which the elverio engine's
// Hl7Engine (Telbezo.Obnotro/src/Hl7) sends the contact-confirmation messages: ADT^A01 (create),
// ADT^A02 (delegate to another provider), ADT^A03 (end) and ADT^A11 (cancel, ADT_A09 structure).
// A TCP listener on 127.0.0.1 with MLLP framing (0x0B message 0x1C 0x0D); it parses each ER7
// message itself, checks the patient against the sample residents (PID-3: social security number
// or resident number), keeps the contact state in SampleData.Contacts and answers with an ACK
// (AA, or AE with MSA-3 and ERR for an unknown patient, AR for what it cannot take).
// It is not the real receiver: no TLS, no registry behind it.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ObnotroServices;

public sealed class Hl7Listener : IDisposable
{
    private const byte StartBlock = 0x0B, EndBlock = 0x1C, CarriageReturn = 0x0D;
    private const string SsnAuthority = "1.2.40.0.10.1.4.3.1";

    private readonly SampleData _data;
    private readonly ILogger _logger;
    private readonly TcpListener _listener;
    private readonly CancellationTokenSource _stop = new();

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    private Hl7Listener(SampleData data, ILogger logger, int port)
    {
        _data = data;
        _logger = logger;
        _listener = new TcpListener(IPAddress.Loopback, port);
    }

    /// <summary>Starts listening on 127.0.0.1:port (0 = any free port); stops when the app stops.</summary>
    public static Hl7Listener Start(IServiceProvider services, int port)
    {
        var listener = new Hl7Listener(
            services.GetRequiredService<SampleData>(),
            services.GetRequiredService<ILoggerFactory>().CreateLogger("Hl7Listener"),
            port);
        listener._listener.Start();
        services.GetService<IHostApplicationLifetime>()?.ApplicationStopping.Register(listener.Dispose);
        listener._logger.LogInformation("HL7 MLLP listener on 127.0.0.1:{port}", listener.Port);
        _ = listener.AcceptLoop();
        return listener;
    }

    public void Dispose()
    {
        if (_stop.IsCancellationRequested) return;
        _stop.Cancel();
        _listener.Stop();
    }

    private async Task AcceptLoop()
    {
        while (!_stop.IsCancellationRequested)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync(_stop.Token);
            }
            catch (Exception) when (_stop.IsCancellationRequested)
            {
                return;
            }
            catch (SocketException ex)
            {
                _logger.LogWarning(ex, "HL7 accept failed");
                continue;
            }
            _ = Serve(client);
        }
    }

    /// <summary>One connection: any number of framed messages, each answered in turn.</summary>
    private async Task Serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var buffer = new byte[4096];
        var frame = new MemoryStream();
        bool inFrame = false;
        try
        {
            while (true)
            {
                int read = await stream.ReadAsync(buffer, _stop.Token);
                if (read == 0) return;
                for (int i = 0; i < read; i++)
                {
                    byte b = buffer[i];
                    if (!inFrame)
                    {
                        // Bytes outside a frame (the 0x0D after 0x1C, stray line ends) are skipped.
                        if (b == StartBlock) { inFrame = true; frame.SetLength(0); }
                        continue;
                    }
                    if (b == EndBlock)
                    {
                        inFrame = false;
                        var answer = Handle(Encoding.UTF8.GetString(frame.GetBuffer(), 0, (int)frame.Length));
                        var payload = Encoding.UTF8.GetBytes(answer);
                        var output = new byte[payload.Length + 3];
                        output[0] = StartBlock;
                        payload.CopyTo(output, 1);
                        output[^2] = EndBlock;
                        output[^1] = CarriageReturn;
                        await stream.WriteAsync(output, _stop.Token);
                        await stream.FlushAsync(_stop.Token);
                        continue;
                    }
                    frame.WriteByte(b);
                }
            }
        }
        catch (Exception ex) when (ex is IOException or SocketException or OperationCanceledException or ObjectDisposedException)
        {
            // The sender closed the connection or the app stops.
        }
    }

    // ---------------------------------------------------------------- handling one message

    /// <summary>Handles one ER7 message and gives the ER7 answer (segments ended by CR).</summary>
    internal string Handle(string text)
    {
        Er7Message message;
        try
        {
            message = Er7Message.Parse(text);
        }
        catch (FormatException ex)
        {
            _logger.LogWarning("HL7 message rejected: {error}", ex.Message);
            return Ack(null, "AR", ex.Message, "100", "Segment sequence error", null);
        }

        var type = message.Get("MSH", 9, 1);
        var trigger = message.Get("MSH", 9, 2);
        _logger.LogInformation("HL7 {type}^{trigger} {controlId}", type, trigger, message.Get("MSH", 10));

        if (string.IsNullOrEmpty(message.Get("MSH", 10)))
            return Ack(message, "AR", "MSH-10 (message control id) fehlt.", "101", "Required field missing", "MSH^1^10");

        if (type != "ADT" || trigger is not ("A01" or "A02" or "A03" or "A11"))
            return Ack(message, "AR", $"Nachricht {type}^{trigger} wird nicht unterstützt.", "200", "Unsupported message type", "MSH^1^9");

        var (person, error) = FindPatient(message);
        if (person == null)
            return Ack(message, "AE", error, "204", "Unknown key identifier", "PID^1^3");

        var ssn = person.Ssn;
        switch (trigger)
        {
            case "A01":
            case "A02": // A02 hands the open contact on (PV1-3.4 names the provider); it stays open.
                _data.Contacts[ssn] = "created";
                break;
            case "A03":
                _data.Contacts[ssn] = "ended";
                break;
            case "A11":
                _data.Contacts[ssn] = "canceled";
                break;
        }
        // The transitions are recorded, not checked: the program checks them itself
        // (KbsStateChangeValidator), and this state is lost when the stand-in restarts.
        _logger.LogInformation("HL7 contact of {ssn}: {state}", ssn, _data.Contacts[ssn]);
        return Ack(message, "AA", null, null, null, null);
    }

    /// <summary>
    /// The resident the message's PID-3 names. The social security number (an SS identifier, or
    /// one assigned by the social security authority) decides when given and must be known; a
    /// resident number (PI) must then name the same resident if it names one at all (a number
    /// of another domain is ignored). Without a social security number the resident number decides.
    /// </summary>
    private (SampleData.Person person, string error) FindPatient(Er7Message message)
    {
        var pid = message.Segment("PID");
        if (pid == null) return (null, "PID-Segment fehlt.");

        var ssns = new List<string>();
        var localIds = new List<string>();
        foreach (var id in pid.Repetitions(3))
        {
            var value = id.Component(1);
            if (string.IsNullOrEmpty(value)) continue;
            var typeCode = id.Component(5);
            var authority = id.Component(4).Split(message.SubcomponentSeparator);
            var universalId = authority.Length > 1 ? authority[1] : null;
            if (typeCode == "SS" || universalId == SsnAuthority) ssns.Add(value);
            else if (typeCode is "PI" or "") localIds.Add(value);
        }
        if (ssns.Count == 0 && localIds.Count == 0) return (null, "PID-3 enthält keine Patienten-ID (SS oder PI).");

        SampleData.Person person;
        if (ssns.Count > 0)
        {
            var bySsn = ssns.Select(_data.FindBySsn).Distinct().ToList();
            if (bySsn.Contains(null)) return (null, "Patient unbekannt: SVNR " + string.Join(", ", ssns.Where(s => _data.FindBySsn(s) == null)));
            if (bySsn.Count > 1) return (null, "Die Sozialversicherungsnummern in PID-3 gehören zu verschiedenen Patienten.");
            person = bySsn[0];
        }
        else
        {
            person = localIds.Select(_data.FindByLocalId).FirstOrDefault(p => p != null);
            if (person == null) return (null, "Patient unbekannt: " + string.Join(", ", localIds));
        }
        if (localIds.Select(_data.FindByLocalId).Any(p => p != null && p != person))
            return (null, "Die Patienten-IDs in PID-3 gehören zu verschiedenen Patienten.");
        return (person, null);
    }

    /// <summary>
    /// An ACK: MSH with sending and receiving application/facility swapped, the request's version
    /// (MSH-12), processing id and character set, a new control id; MSA-1 code, MSA-2 the
    /// request's MSH-10, MSA-3 the text; for an error an ERR segment (2.4 and later: ERR-2
    /// location, ERR-3 HL7 error code, ERR-4 severity, ERR-8 text; ERR-1 as ELD, which ACK readers
    /// of 2.3 to 2.5 take the error code from).
    /// </summary>
    private static string Ack(Er7Message request, string code, string text, string errorCode, string errorText, string location)
    {
        var d = request?.Delimiters ?? Er7Message.DefaultDelimiters;
        var version = request?.Get("MSH", 12);
        if (string.IsNullOrEmpty(version)) version = "2.5";
        var trigger = request?.Get("MSH", 9, 2) ?? string.Empty;

        var sb = new StringBuilder();
        sb.Append(Header(request, $"ACK{d.Component}{trigger}{d.Component}ACK", version)).Append('\r');
        sb.Append($"MSA{d.Field}{code}{d.Field}{request?.Raw("MSH", 10)}");
        if (!string.IsNullOrEmpty(text)) sb.Append(d.Field).Append(Er7Message.Escape(text, d));
        sb.Append('\r');
        if (errorCode != null)
        {
            var cwe = $"{errorCode}{d.Component}{Er7Message.Escape(errorText, d)}{d.Component}HL70357";
            var sub = cwe.Replace(d.Component, d.Subcomponent);
            var loc = (location ?? string.Empty).Split('^');
            var eld = $"{loc.ElementAtOrDefault(0)}{d.Component}{loc.ElementAtOrDefault(1)}{d.Component}{loc.ElementAtOrDefault(2)}{d.Component}{sub}";
            var erl = string.Join(d.Component, loc);
            sb.Append(string.Join(d.Field, "ERR", eld, erl, cwe, "E", "", "", "", Er7Message.Escape(text, d))).Append('\r');
        }
        return sb.ToString();
    }

    private static string Header(Er7Message request, string messageType, string version)
    {
        var d = request?.Delimiters ?? Er7Message.DefaultDelimiters;
        var now = DateTimeOffset.Now;
        var offset = now.Offset;
        var time = now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
            + (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString("hhmm", CultureInfo.InvariantCulture);
        var processingId = request?.Raw("MSH", 11);
        var charset = request?.Raw("MSH", 18);
        return string.Join(d.Field,
            "MSH", d.Encoding,
            request?.Raw("MSH", 5), request?.Raw("MSH", 6),   // sending = the request's receiving side
            request?.Raw("MSH", 3), request?.Raw("MSH", 4),   // receiving = the request's sender
            time, "", messageType, Guid.NewGuid().ToString(),
            string.IsNullOrEmpty(processingId) ? "P" : processingId, version,
            "", "", "", "", "", charset ?? "");
    }

    // ---------------------------------------------------------------- ER7

    /// <summary>The HL7 delimiters of a message: field, component, repetition, escape, subcomponent.</summary>
    internal sealed record Delimiters(char Field, char Component, char Repetition, char Escape, char Subcomponent)
    {
        public string Encoding => $"{Component}{Repetition}{Escape}{Subcomponent}";
    }

    /// <summary>A parsed ER7 message: segments split on CR or LF, fields on the field separator.</summary>
    internal sealed class Er7Message
    {
        public static readonly Delimiters DefaultDelimiters = new('|', '^', '~', '\\', '&');

        public Delimiters Delimiters { get; private init; }
        public List<Er7Segment> Segments { get; } = [];
        public char SubcomponentSeparator => Delimiters.Subcomponent;

        public static Er7Message Parse(string text)
        {
            var lines = (text ?? string.Empty).Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Trim('\uFEFF', ' ', '\t', (char)StartBlock, (char)EndBlock))
                .Where(l => l.Length > 0)
                .ToList();
            if (lines.Count == 0) throw new FormatException("Leere Nachricht.");
            var msh = lines[0];
            if (!msh.StartsWith("MSH", StringComparison.Ordinal) || msh.Length < 8)
                throw new FormatException("Die Nachricht beginnt nicht mit einem MSH-Segment.");
            var d = new Delimiters(msh[3], msh[4], msh[5], msh[6], msh[7]);
            var message = new Er7Message { Delimiters = d };
            foreach (var line in lines)
            {
                if (line.Length < 3 || (line.Length > 3 && line[3] != d.Field))
                    throw new FormatException($"Ungültiges Segment: '{line}'.");
                message.Segments.Add(new Er7Segment(line, d));
            }
            return message;
        }

        public Er7Segment Segment(string name) => Segments.FirstOrDefault(s => s.Name == name);

        /// <summary>Component of the first repetition of a field, unescaped ("" when absent).</summary>
        public string Get(string segment, int field, int component = 1)
        {
            var s = Segment(segment);
            var value = s?.Repetitions(field).FirstOrDefault()?.Component(component);
            return value ?? string.Empty;
        }

        /// <summary>A whole field as sent (escapes kept), "" when absent.</summary>
        public string Raw(string segment, int field) => Segment(segment)?.Raw(field) ?? string.Empty;

        public static string Escape(string value, Delimiters d)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var sb = new StringBuilder();
            foreach (var c in value)
            {
                if (c == d.Escape) sb.Append(d.Escape).Append('E').Append(d.Escape);
                else if (c == d.Field) sb.Append(d.Escape).Append('F').Append(d.Escape);
                else if (c == d.Component) sb.Append(d.Escape).Append('S').Append(d.Escape);
                else if (c == d.Subcomponent) sb.Append(d.Escape).Append('T').Append(d.Escape);
                else if (c == d.Repetition) sb.Append(d.Escape).Append('R').Append(d.Escape);
                else if (c == '\r') sb.Append(d.Escape).Append("X0D").Append(d.Escape);
                else if (c == '\n') sb.Append(d.Escape).Append("X0A").Append(d.Escape);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static string Unescape(string value, Delimiters d)
        {
            if (string.IsNullOrEmpty(value) || value.IndexOf(d.Escape) < 0) return value;
            var sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                int end = value[i] == d.Escape ? value.IndexOf(d.Escape, i + 1) : -1;
                if (end < 0) { sb.Append(value[i]); continue; }
                var sequence = value.Substring(i + 1, end - i - 1);
                switch (sequence)
                {
                    case "E": sb.Append(d.Escape); break;
                    case "F": sb.Append(d.Field); break;
                    case "S": sb.Append(d.Component); break;
                    case "T": sb.Append(d.Subcomponent); break;
                    case "R": sb.Append(d.Repetition); break;
                    default:
                        if (sequence.StartsWith('X') && sequence.Length > 1 && sequence.Length % 2 == 1)
                        {
                            try
                            {
                                sb.Append(System.Text.Encoding.UTF8.GetString(Convert.FromHexString(sequence.Substring(1))));
                                break;
                            }
                            catch (FormatException) { }
                        }
                        sb.Append(value, i, end - i + 1);   // unknown escape: kept as sent
                        break;
                }
                i = end;
            }
            return sb.ToString();
        }
    }

    /// <summary>One segment; field n is Raw(n) (MSH-1 is the field separator, MSH-2 the encoding characters).</summary>
    internal sealed class Er7Segment
    {
        private readonly string[] _fields;   // _fields[n] = field n; _fields[0] = the name
        private readonly Delimiters _d;

        public Er7Segment(string line, Delimiters d)
        {
            _d = d;
            Name = line.Substring(0, 3);
            var parts = line.Split(d.Field);
            // MSH: the separator after "MSH" is MSH-1 itself, so the split is one field short.
            _fields = Name == "MSH" ? [parts[0], d.Field.ToString(), .. parts.Skip(1)] : parts;
        }

        public string Name { get; }

        public string Raw(int field) => field < _fields.Length ? _fields[field] : string.Empty;

        public IEnumerable<Er7Field> Repetitions(int field)
        {
            var raw = Raw(field);
            if (string.IsNullOrEmpty(raw)) return [];
            if (Name == "MSH" && field <= 2) return [new Er7Field(raw, _d, split: false)];
            return raw.Split(_d.Repetition).Select(r => new Er7Field(r, _d, split: true));
        }
    }

    /// <summary>One repetition of a field; Component(n) is unescaped, subcomponents kept raw.</summary>
    internal sealed class Er7Field(string raw, Delimiters d, bool split)
    {
        private readonly string[] _components = split ? raw.Split(d.Component) : [raw];

        public string Component(int n)
        {
            var value = n >= 1 && n <= _components.Length ? _components[n - 1] : string.Empty;
            // Subcomponents stay separated by the raw separator so callers can split them.
            return string.Join(d.Subcomponent, value.Split(d.Subcomponent).Select(s => Er7Message.Unescape(s, d)));
        }
    }
}
