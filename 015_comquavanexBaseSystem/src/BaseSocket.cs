/*
 * Keeps at most one client TCP connection and sends length-prefixed text over it.
 * OpenConnectionToServer comes first, then any number of WriteToBaseSocket calls, then
 * CloseBaseSocket, after which a new connection may be opened. Each operation returns 0 on success
 * or 1 on failure. A failure overwrites the shared error buffer that BaseSocketGetLastError reads,
 * and a success leaves the last message there.
 */
namespace com.quavanex.Base.System
{
  public class BaseSocket
  {
    /// <summary>
    /// Null while no connection is open; every method tests it to decide whether the call is
    /// allowed.
    /// </summary>
    private java.net.Socket        _Socket;
    private java.lang.StringBuffer _BaseSocketLastError;

    public BaseSocket()
    {
      _Socket = null;
      _BaseSocketLastError = new java.lang.StringBuffer();
    } // eof ctor

    public virtual int OpenConnectionToServer(string iServerHost,
                                              int    iServerPort)
    {
      // A second open without a close is refused with 1 rather than replacing the live socket.
      if(_Socket == null)
      {
        try
        {
          _Socket = new java.net.Socket(iServerHost, iServerPort);
          return (0);
        }
        catch (java.net.UnknownHostException e)
        {
          _BaseSocketLastError.setLength(0);
          _BaseSocketLastError.append("Error opening stream socket : " + e);
          return (1);
        }
        catch (java.io.IOException e)
        {
          _BaseSocketLastError.setLength(0);
          _BaseSocketLastError.append("Error opening stream socket : " + e);
          return (1);
        }
      }
      else
      {
        _BaseSocketLastError.setLength(0);
        _BaseSocketLastError.append("Error stream socket previously opened");
        return (1);
      }
    } // eof OpenConnectionToServer

    public virtual int WriteToBaseSocket(string iString)
    {
      if (_Socket != null)
      {
        java.io.PrintWriter printWriter = null;
        try
        {
          printWriter = new java.io.PrintWriter(_Socket.getOutputStream());
          // The frame is the text's length, a '|' and then the text, so "hello" goes out as
          // "5|hello" and an empty string as "0|". The length is string.Length, counted in UTF-16
          // units, not encoded bytes.
          string header = iString.Length.ToString() + "|" + iString;
          printWriter.print(header);

          // print on a PrintWriter hides I/O errors, and checkError flushes the writer and reports
          // them, so this is where the data leaves and where a broken connection shows up.
          if (printWriter.checkError())
          {
            _BaseSocketLastError.setLength(0);
            _BaseSocketLastError.append("Error writing on stream socket : print stream has encountered an error");
            return (1);
          }
          else
            return (0);
        }
        catch (java.io.IOException e)
        {
          _BaseSocketLastError.setLength(0);
          _BaseSocketLastError.append("Error writing on stream socket : " + e);
          return (1);
        }
      }
      else
      {
        _BaseSocketLastError.setLength(0);
        _BaseSocketLastError.append("Error no connection");
        return (1);
      }
    } // eof WriteToBaseSocket

    public virtual string BaseSocketGetLastError()
    {
      return (_BaseSocketLastError.ToString());
    }

    public virtual int CloseBaseSocket()
    {
      if (_Socket != null)
      {
        try
        {
          // _Socket is cleared only after close succeeds, which is what lets
          // OpenConnectionToServer connect again.
          _Socket.close();
          _Socket = null;
          return (0);
        }
        catch (java.io.IOException e)
        {
          _BaseSocketLastError.setLength(0);
          _BaseSocketLastError.append("Error closing stream socket : " + e);
          return (1);
        }
      }
      else
      {
        _BaseSocketLastError.setLength(0);
        _BaseSocketLastError.append("Error stream socket previously closed");
        return (1);
      }
    } // eof CloseBaseSocket

  } // eof class BaseSocket
} //eof namespace com.quavanex.Base.System
