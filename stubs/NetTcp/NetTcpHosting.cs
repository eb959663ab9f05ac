// Stands in for what .NET's net.tcp hosting does and Mono's lacks: one port shared by a process's hosts, typed faults a duplex client reads.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Threading;

namespace Stubs.NetTcp
{
    /// <summary>
    /// The service behavior element &lt;netTcpHosting /&gt; of the configuration.
    /// </summary>
    public class NetTcpHostingElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(NetTcpHostingBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new NetTcpHostingBehavior();
        }
    }

    /// <summary>
    /// Moves each net.tcp endpoint of a host to a loopback port of its own; one listener on the
    /// shared port hands every connection to the endpoint its preamble's via address names.
    /// A fault is sent with the request's action, which Mono's duplex client waits for.
    /// </summary>
    public class NetTcpHostingBehavior : IServiceBehavior, IErrorHandler
    {
        static readonly Dictionary<int, TcpListener> listeners = new Dictionary<int, TcpListener>();
        static readonly Dictionary<string, int> routes = new Dictionary<string, int>();

        public void Validate(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ServiceEndpoint endpoint in description.Endpoints)
            {
                Uri uri = endpoint.ListenUri;
                if (uri.Scheme != Uri.UriSchemeNetTcp || uri.Host == "127.0.0.1")
                {
                    continue;
                }
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                lock (routes)
                {
                    routes[uri.AbsolutePath.ToLowerInvariant()] = port;
                    if (!listeners.ContainsKey(uri.Port))
                    {
                        TcpListener listener = new TcpListener(IPAddress.Any, uri.Port);
                        listener.Start();
                        listeners[uri.Port] = listener;
                        new Thread(() => Accept(listener)) { IsBackground = true }.Start();
                    }
                }
                endpoint.ListenUri = new UriBuilder(uri) { Host = "127.0.0.1", Port = port }.Uri;
            }
        }

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ChannelDispatcher dispatcher in host.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(this);
            }
        }

        public bool HandleError(Exception error)
        {
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            FaultException faultException = error as FaultException;
            if (faultException != null && OperationContext.Current != null)
            {
                fault = Message.CreateMessage(version, faultException.CreateMessageFault(), OperationContext.Current.IncomingMessageHeaders.Action);
            }
        }

        static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Route(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Reads the version, mode and via records, then joins the client to the endpoint's port.
        /// </summary>
        static void Route(TcpClient client)
        {
            TcpClient service = null;
            try
            {
                NetworkStream stream = client.GetStream();
                MemoryStream preamble = new MemoryStream();
                Read(stream, preamble, 6);
                int length = 0;
                for (int shift = 0, b = 0x80; (b & 0x80) != 0; shift += 7)
                {
                    b = Read(stream, preamble, 1)[0];
                    length |= (b & 0x7f) << shift;
                }
                Uri via = new Uri(Encoding.UTF8.GetString(Read(stream, preamble, length)));
                int port;
                lock (routes)
                {
                    port = routes[via.AbsolutePath.ToLowerInvariant()];
                }
                service = new TcpClient(IPAddress.Loopback.ToString(), port);
                NetworkStream serviceStream = service.GetStream();
                preamble.WriteTo(serviceStream);
                TcpClient other = service;
                int[] ended = new int[1];
                new Thread(() => Pump(serviceStream, client, other, ended)) { IsBackground = true }.Start();
                Pump(stream, service, client, ended);
            }
            catch (Exception)
            {
                client.Close();
                if (service != null)
                {
                    service.Close();
                }
            }
        }

        static byte[] Read(Stream stream, MemoryStream copy, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            copy.Write(buffer, 0, count);
            return buffer;
        }

        /// <summary>
        /// Copies one direction; at its end the receiving side is told so (half-closed), as a TCP
        /// relay does: closing both at once could reset the service's side while it still had data
        /// to read. The second direction to end closes both.
        /// </summary>
        static void Pump(Stream from, TcpClient to, TcpClient other, int[] ended)
        {
            try
            {
                from.CopyTo(to.GetStream());
                to.Client.Shutdown(SocketShutdown.Send);
                if (Interlocked.Increment(ref ended[0]) < 2)
                {
                    return;
                }
            }
            catch (Exception)
            {
            }
            to.Close();
            other.Close();
        }
    }

    /// <summary>
    /// Ends a process that holds duplex channels (the consoles' hosts), on Unix at once: Mono's
    /// Environment.Exit stops the other threads, then closing the socket of a channel whose reading
    /// thread it stopped mid-read waits for ever.
    /// </summary>
    public static class ProcessEnd
    {
        [DllImport("libc")]
        private static extern void _exit(int status);

        public static void Exit(int exitCode)
        {
            Console.Out.Flush();
            Console.Error.Flush();
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                _exit(exitCode);
            }
            Environment.Exit(exitCode);
        }
    }
}
