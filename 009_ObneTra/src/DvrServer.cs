/*
 * Accepts TCP clients on port 1100 on a background thread and sends ASCII text to the most
 * recently accepted one. Start launches the accept loop, WriteText writes through the shared
 * stream field, and Dispose ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class DvrServer : IDisposable
{
    private TcpListener _tcpListener;
    private NetworkStream networkStream;
    private bool _isDisposing = false;

    public void Start()
    {
        Thread thread = new Thread(new ThreadStart(ListenForClients));
        thread.Start();
    }

    private void ListenForClients()
    {
        try
        {
            this._tcpListener = new TcpListener(IPAddress.Any, 1100);
            this._tcpListener.Start();
        }
        catch (SocketException)
        {
            return;
        }
        while (!_isDisposing)
        {
            try
            {
                if (this._tcpListener != null)
                {
                    TcpClient tcpClient = this._tcpListener.AcceptTcpClient();

                    if (tcpClient is null)
                    {
                        continue;
                    }

                    // Each new client replaces the stored stream, so later writes reach only the
                    // latest connection.
                    networkStream = tcpClient.GetStream();
                }

            }
            catch (Exception)
            {
            }
        }
    }

    public void WriteText(string text)
    {
        if (networkStream != null)
        {
            byte[] buffer = Encoding.ASCII.GetBytes(text);
            networkStream.Write(buffer, 0, buffer.Length);
        }
    }

    public void Dispose()
    {
        // The flag is set before stopping so that, once the blocked accept call fails, the loop
        // sees it and exits.
        this._isDisposing = true;
        this._tcpListener.Stop();
    }
}
