// Stand-in for the Reimers.Ihe packages (Reimers.Ihe.Abstractions and Reimers.Ihe.Communication),
// which are not served here. It holds only what Telbezo.Obnotro/src/Hl7/Hl7Engine.cs calls,
// written from that caller: IHostConnection and an MLLP client, MllpClient2, that connects over
// TCP (TLS when client certificates are given), sends one ER7 message per Send framed as
// 0x0B <message> 0x1C 0x0D, reads the framed answer, parses it with the given PipeParser and
// checks that the answer acknowledges the message sent (MSA-2 = the sent MSH-10).
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using Reimers.Ihe.Abstractions;

namespace Reimers.Ihe.Abstractions
{
    /// <summary>A connection to an HL7 host; one request and its answer at a time.</summary>
    public interface IHostConnection : IDisposable
    {
        /// <summary>Sends a message and returns the host's answer.</summary>
        Task<Hl7Message> Send<TMessage>(TMessage message, CancellationToken cancellationToken = default)
            where TMessage : IMessage;
    }

    /// <summary>A received message.</summary>
    public sealed class Hl7Message
    {
        public Hl7Message(IMessage message)
        {
            Message = message;
        }

        public IMessage Message { get; }
    }

    /// <summary>Optional log of the ER7 text sent and received (Hl7Engine passes null).</summary>
    public interface IMessageLog
    {
        Task Write(string message);
    }
}

namespace Reimers.Ihe.Communication
{
    /// <summary>MLLP client over TCP or TLS.</summary>
    public sealed class MllpClient2 : IHostConnection
    {
        private const byte StartBlock = 0x0B, EndBlock = 0x1C, CarriageReturn = 0x0D;

        /// <summary>How long Send waits for the answer before it throws a TimeoutException.</summary>
        public static TimeSpan AnswerTimeout { get; set; } = TimeSpan.FromSeconds(30);

        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly IMessageLog _log;
        private readonly PipeParser _parser;
        private readonly Encoding _encoding;
        private readonly bool _strict;
        private readonly byte[] _buffer;
        private readonly SemaphoreSlim _lock = new(1, 1);
        private readonly string _source;
        private int _bufferPos, _bufferLen;
        private bool _disposed;

        private MllpClient2(TcpClient client, Stream stream, string source, IMessageLog log, PipeParser parser, Encoding encoding, int bufferSize, bool strict)
        {
            _client = client;
            _stream = stream;
            _source = source;
            _log = log;
            _parser = parser;
            _encoding = encoding;
            _strict = strict;
            _buffer = new byte[Math.Max(bufferSize, 16)];
        }

        /// <summary>
        /// Connects to address:port. With client certificates the connection is TLS (SslStream,
        /// target host = address, the protocol version left to the system), the server
        /// certificate checked by <paramref name="userCertificateValidationCallback"/>; without
        /// them it is plain TCP. <paramref name="bufferSize"/> is the read buffer size;
        /// <paramref name="strict"/> makes Send reject an answer that does not acknowledge the sent
        /// message (see Send). Connection and TLS errors are thrown.
        /// </summary>
        public static async Task<IHostConnection> Create(
            string address,
            int port,
            IMessageLog messageLog,
            PipeParser parser,
            Encoding encoding,
            X509CertificateCollection clientCertificates,
            RemoteCertificateValidationCallback userCertificateValidationCallback,
            int bufferSize,
            bool strict)
        {
            ArgumentNullException.ThrowIfNull(address);
            var client = new TcpClient { NoDelay = true };
            try
            {
                await client.ConnectAsync(address, port).ConfigureAwait(false);
                Stream stream = client.GetStream();
                if (clientCertificates != null && clientCertificates.Count > 0)
                {
                    var ssl = new SslStream(stream, false);
                    stream = ssl;
                    await ssl.AuthenticateAsClientAsync(new SslClientAuthenticationOptions
                    {
                        TargetHost = address,
                        ClientCertificates = clientCertificates,
                        RemoteCertificateValidationCallback = userCertificateValidationCallback,
                    }).ConfigureAwait(false);
                }
                return new MllpClient2(client, stream, $"{address}:{port}", messageLog, parser ?? new PipeParser(),
                    encoding ?? Encoding.UTF8, bufferSize, strict);
            }
            catch
            {
                client.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Encodes and sends the message, then waits for one framed answer and parses it.
        /// With strict on, the answer's MSA-2 must equal the sent MSH-10: an answer with another
        /// (or no) MSA-2 throws an InvalidOperationException and is not returned. An answer that
        /// does not parse throws the parser's HL7Exception; a closed connection an IOException;
        /// no answer within AnswerTimeout a TimeoutException.
        /// </summary>
        public async Task<Hl7Message> Send<TMessage>(TMessage message, CancellationToken cancellationToken = default)
            where TMessage : IMessage
        {
            ObjectDisposedException.ThrowIf(_disposed, this);
            ArgumentNullException.ThrowIfNull(message);
            string text = _parser.Encode(message);
            string controlId = (message as AbstractMessage)?.GetValue("MSH", 10);

            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                var payload = _encoding.GetBytes(text);
                var frame = new byte[payload.Length + 3];
                frame[0] = StartBlock;
                payload.CopyTo(frame, 1);
                frame[^2] = EndBlock;
                frame[^1] = CarriageReturn;
                await _stream.WriteAsync(frame, cancellationToken).ConfigureAwait(false);
                await _stream.FlushAsync(cancellationToken).ConfigureAwait(false);
                if (_log != null) await _log.Write(text).ConfigureAwait(false);

                string answerText;
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    timeout.CancelAfter(AnswerTimeout);
                    try
                    {
                        answerText = _encoding.GetString(await ReadFrame(timeout.Token).ConfigureAwait(false));
                    }
                    catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
                    {
                        throw new TimeoutException($"No MLLP answer from {_source} within {AnswerTimeout.TotalSeconds:0} s.");
                    }
                }
                if (_log != null) await _log.Write(answerText).ConfigureAwait(false);

                var answer = _parser.Parse(answerText);
                if (_strict)
                {
                    string acknowledged = (answer as AbstractMessage)?.GetValue("MSA", 2);
                    if (controlId == null || acknowledged != controlId)
                        throw new InvalidOperationException(
                            $"The answer from {_source} acknowledges '{acknowledged}', not the sent message '{controlId}'.");
                }
                return new Hl7Message(answer);
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>Reads up to the next 0x1C; bytes before a 0x0B (e.g. the previous frame's 0x0D) are skipped.</summary>
        private async Task<byte[]> ReadFrame(CancellationToken cancellationToken)
        {
            var body = new MemoryStream();
            bool inFrame = false;
            while (true)
            {
                if (_bufferPos == _bufferLen)
                {
                    _bufferPos = 0;
                    _bufferLen = await _stream.ReadAsync(_buffer, cancellationToken).ConfigureAwait(false);
                    if (_bufferLen == 0)
                        throw new IOException($"{_source} closed the connection before a complete MLLP answer.");
                }
                byte b = _buffer[_bufferPos++];
                if (!inFrame)
                {
                    inFrame = b == StartBlock;
                    continue;
                }
                if (b == EndBlock) return body.ToArray();
                body.WriteByte(b);
            }
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            _stream.Dispose();
            _client.Dispose();
            _lock.Dispose();
        }
    }
}
