// Stand-in for java.net's TCP sockets over System.Net.Sockets.
using System.Net;
using System.Net.Sockets;

namespace java.net
{
    public sealed class InetAddress
    {
        private readonly IPAddress _address;
        private InetAddress(IPAddress address) { _address = address; }

        public static InetAddress getByName(string host)
        {
            try
            {
                // A null host throws ArgumentNullException from Dns, unlike Java, which gives the
                // loopback address.
                if (IPAddress.TryParse(host, out IPAddress ip)) return new InetAddress(ip);
                foreach (IPAddress a in Dns.GetHostAddresses(host))
                    if (a.AddressFamily == AddressFamily.InterNetwork) return new InetAddress(a);
                throw new UnknownHostException(host);
            }
            catch (SocketException)
            {
                throw new UnknownHostException(host);
            }
        }

        internal IPAddress Address => _address;
        public string getHostAddress() { return _address.ToString(); }

        private string _hostName;

        /// <summary>The local host, by its name; UnknownHostException when the name doesn't resolve.</summary>
        public static InetAddress getLocalHost()
        {
            string name = Dns.GetHostName();
            InetAddress a = getByName(name);
            a._hostName = name;
            return a;
        }

        /// <summary>
        /// Gives the address text without a reverse lookup, unlike Java, which looks the name up.
        /// </summary>
        public string getHostName() { return _hostName ?? getHostAddress(); }
    }

    public class Socket
    {
        private readonly TcpClient _client;

        internal Socket(TcpClient client) { _client = client; }

        public Socket(string host, int port)
        {
            _client = new TcpClient(AddressFamily.InterNetwork);
            try
            {
                _client.Connect(InetAddress.getByName(host).Address, port);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                _client.Dispose();
                throw new ConnectException(e.Message);
            }
        }

        public virtual java.io.InputStream getInputStream() { return new java.io.StreamInputStream(_client.GetStream()); }
        public virtual java.io.OutputStream getOutputStream() { return new java.io.StreamOutputStream(_client.GetStream()); }
        public virtual void close() { _client.Dispose(); }
    }

    public class ServerSocket
    {
        private readonly TcpListener _listener;

        public ServerSocket(int port, int backlog, InetAddress bindAddr)
        {
            _listener = new TcpListener(bindAddr.Address, port);
            try
            {
                _listener.Start(backlog);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new java.net.SocketException(e.Message);
            }
        }

        public virtual int getLocalPort() { return ((IPEndPoint)_listener.LocalEndpoint).Port; }

        /// <summary>The next connection; SocketException once the socket is closed.</summary>
        public virtual Socket accept()
        {
            try
            {
                return new Socket(_listener.AcceptTcpClient());
            }
            catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.ObjectDisposedException || e is global::System.InvalidOperationException)
            {
                throw new java.net.SocketException("Socket closed");
            }
        }

        public virtual void close() { _listener.Stop(); }
    }
}
