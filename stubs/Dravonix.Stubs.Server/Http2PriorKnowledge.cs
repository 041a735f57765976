/*
 * Part of the stand-in for the Dravonix back-end server. Kestrel speaks only HTTP/1.1 on a
 * cleartext endpoint that allows both versions, because it picks HTTP/2 from TLS negotiation.
 * The SDK sends gRPC as cleartext HTTP/2 and worker calls as HTTP/1.1 to the same address, so a
 * connection that opens with the HTTP/2 preface is marked as if "h2" had been negotiated.
 */
using System.Buffers;
using System.IO.Pipelines;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Connections;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core.Features;

namespace Dravonix.Stubs.Server;

internal sealed class Http2PriorKnowledge : ITlsApplicationProtocolFeature, ITlsConnectionFeature
{
    private static readonly byte[] Preface = Encoding.ASCII.GetBytes("PRI * HTTP/2.0\r\n\r\nSM\r\n\r\n");

    public ReadOnlyMemory<byte> ApplicationProtocol { get; } = Encoding.ASCII.GetBytes("h2");

    public X509Certificate2? ClientCertificate { get; set; }

    public Task<X509Certificate2?> GetClientCertificateAsync(CancellationToken cancellationToken)
        => Task.FromResult<X509Certificate2?>(null);

    /// <summary>Connection middleware that marks a connection opening with the HTTP/2 preface.</summary>
    public static ConnectionDelegate Detect(ConnectionDelegate next) => async connection =>
    {
        if (await IsPrefaceAsync(connection.Transport.Input))
        {
            var http2 = new Http2PriorKnowledge();
            connection.Features.Set<ITlsConnectionFeature>(http2);
            connection.Features.Set<ITlsApplicationProtocolFeature>(http2);
        }

        await next(connection);
    };

    /// <summary>Looks at the first bytes without consuming them.</summary>
    private static async Task<bool> IsPrefaceAsync(PipeReader input)
    {
        while (true)
        {
            var result = await input.ReadAsync();
            var buffer = result.Buffer;
            var length = (int)Math.Min(buffer.Length, Preface.Length);
            var matches = buffer.Slice(0, length).ToArray().AsSpan().SequenceEqual(Preface.AsSpan(0, length));
            if (!matches || length == Preface.Length || result.IsCompleted)
            {
                input.AdvanceTo(buffer.Start);
                return matches && length == Preface.Length;
            }

            input.AdvanceTo(buffer.Start, buffer.End);
        }
    }
}
